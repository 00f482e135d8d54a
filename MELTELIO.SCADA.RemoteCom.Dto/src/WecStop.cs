/*
 * Turbine stop record with a non-nullable time, its source, the user name and a raw control word.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class WecStop
    {
        public DateTime DateTime { get; set; }
        public WecStopSource WecStopSource { get; set; }
        public string UserName { get; set; }

        public ushort Control { get; set; }
    }
}
