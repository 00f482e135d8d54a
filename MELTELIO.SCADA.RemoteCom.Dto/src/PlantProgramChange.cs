using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.RemoteCom.Dto
{

    /// <summary>
    /// Message for changing the plant program
    /// </summary>
    public class PlantProgramChange
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlantProgramChange" /> class.
        /// </summary>
        public PlantProgramChange()
        {
            // Created here because PlantPrograms has no setter; callers fill this list and never
            // replace it, so it is never null and starts empty for a message listing no programs.
            PlantPrograms = new List<PlantProgram>();
        }

        /// <summary>
        /// Gets or sets the id plant
        /// </summary>
        public byte IdPlant { get; set; }

        /// <summary>
        /// Gets or sets the datetime
        /// </summary>
        public DateTime? DateTime { get; set; }

        /// <summary>
        /// Gets or sets the code error
        /// </summary>
        public byte CodeError { get; set; }

        /// <summary>
        /// Gets list the plant program
        /// </summary>
        public List<PlantProgram> PlantPrograms { get; }
    }
}
