/*
 * Stores a user name, an address, an optional time, a client id and a client version; the last two
 * match ClientDescription but stay settable here.
 */
using System;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Log contains data from last login
    /// </summary>
    public class LoginLog
    {
        public string UserName { get; set; }

        public byte Address { get; set; }

        public DateTime? DateTime { get; set; }

        public IdClient IdClient { get; set; }

        public Version VersionClient { get; set; }
    }
}
