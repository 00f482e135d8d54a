/*
 * Holds Opc settings: type, user level, port, IP address strings and a UTC offset in minutes.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class CfgOpc
    {
        public CfgOpc()
        {
            IpAddresses = new List<string>();
        }

        public byte TypeOpc { get; set; }

        public byte UserLevel { get; set; }

        public ushort Port { get; set; }

        /// <summary>
        /// The private setter keeps the list the constructor creates; callers change its contents,
        /// not the reference.
        /// </summary>
        public List<string> IpAddresses { get; private set; }

        public int MinuteOffsetUtc { get; set; }
    }
}
