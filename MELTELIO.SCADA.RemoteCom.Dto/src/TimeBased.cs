/*
 * Base class for timestamped records, holding a local time and a UTC time that are both optional.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class TimeBased
    {
        public DateTime? DateTime { get; set; }
        public DateTime? DateTimeUtc { get; set; }
    }
}
