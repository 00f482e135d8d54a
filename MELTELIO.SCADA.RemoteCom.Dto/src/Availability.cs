using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Availability of one device for one period (AVAIL): the start date of the period and the
    /// seconds counted per T-time class.
    /// </summary>
    public class Availability
    {
        public byte IdDevice { get; set; }

        public DateTime? DateTime { get; set; }

        public List<uint> SecondsTTime { get; set; }
    }
}
