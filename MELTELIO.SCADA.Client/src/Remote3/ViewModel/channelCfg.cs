using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// Represents configuration of a channel
    /// </summary>
    public class channelCfg
    {
        /// <summary>
        /// Name of the channel
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Unit of the channel
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// If channel is signed
        /// </summary>
        public bool IsSigned { get; set; }

        /// <summary>
        /// Scale of the channel
        /// </summary>
        public double Scale { get; set; }

        /// <summary>
        /// Offset of the channel
        /// </summary>
        public double Offset { get; set; }

        /// <summary>
        /// Plant group of the channel
        /// </summary>
        public byte GroupPlant { get; set; }

        /// <summary>
        /// Types of plant the channel is used for
        /// </summary>
        public uint TypesPlant { get; set; }
    }
}
