/*
 * Holds one software entry: an optional date and time and a version string.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class DeviceSoftware
    {
        public DateTime? DateTime { get; set; }

        public string Version { get; set; }
    }
}
