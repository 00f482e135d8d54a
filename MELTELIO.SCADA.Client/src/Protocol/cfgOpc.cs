using MELTELIO.SCADA.Commons.Enum;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class CfgOpc
    {
        public CfgOpc()
        {
            // Created here with a private setter, so callers add addresses rather than replace the
            // list.
            IpAddresses = new List<string>();
        }
        /// <summary>
        /// type of operation host control or winCC
        /// </summary>
        public TypeOpc TypeOpc { get; set; }
        /// <summary>
        /// opc user level
        /// </summary>
        public UserLevel UserLevel { get; set; }
        /// <summary>
        /// port using for opc
        /// </summary>
        public ushort Port { get; set; }
        /// <summary>
        /// offset to utc only applying 
        /// </summary>
        public int OffsetUtc { get; set; }
        /// <summary>
        /// colletion of ip addreses
        /// </summary>
        public List<string> IpAddresses { get; private set; }
    }
}
