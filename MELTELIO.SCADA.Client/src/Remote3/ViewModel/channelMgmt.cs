using System.Collections.Generic;
using MELTELIO.SCADA.Client.Remote3.Data;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// Class for storing configuration of channels from remote
    /// </summary>
    public class channelMgmt
    {
        /// <summary>
        /// the constructor
        /// </summary>
        public channelMgmt()
        {
            // Starts empty rather than null, so callers can add entries without a null check. The
            // setter can still replace it.
            ChannelCfgs = new Dictionary<ushort, channelCfg>();
        }

        /// <summary>
        /// Current version of metadata
        /// </summary>
        public System.Version Version { get; set; }

        /// <summary>
        /// dictionary of channel configuration with ChannelData.Index as key
        /// </summary>
        public Dictionary<ushort, channelCfg> ChannelCfgs { get; set; }
    }
}
