using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Plant program
    /// </summary>
    public class PlantProgram
    {
        /// <summary>
        /// Gets or sets the date time of parameter set
        /// </summary>
        public DateTime? DateTime { get; set; }

        /// <summary>
        /// Gets or sets the version of parameter set
        /// </summary>
        public Version Version { get; set; }
    }
}
