using System;

namespace MELTELIO.SCADA.Commons.Enum
{
    /// <summary>
    /// Undef is 0xFF so that it stays clear of the real intervals, which start at 0.
    /// </summary>
    public enum Interval : byte
    {
        Day =0,
        Week =1,
        Month =2,
        Year =3,
        Minute = 4,
        Minutes10 = 5,
        Second = 6,
        Hour = 7,
        Quarter = 8,
        /// <summary>
        /// 15 minutes (Quarter is the quarter of a year).
        /// </summary>
        Minute15 = 9,
        _50ms = 10,
        _1s = 11,
        /// <summary>
        /// Status files of a download instance; no time interval.
        /// </summary>
        Status,
        /// <summary>
        /// The last 10, 30, 60 or 120 minutes up to now.
        /// </summary>
        Last10m,
        Last30m,
        Last60m,
        Last120m,
        Undef = 0xFF
    }
}
