/*
 * Translates the client's own interval values into the remote communication service's interval
 * values through one shared lookup table, pairing for example Minute15 with QuarterHour and
 * Minutes10 with TenMinutes.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.Util;

public static class LegacyMapping
{
    /// <summary>
    /// Reading an unlisted interval through the indexer throws KeyNotFoundException, while
    /// TryGetValue returns false instead.
    /// </summary>
    public static Dictionary<Commons.Enum.Interval, RemoteCom.Service.Intervals> Intervals = new Dictionary<Commons.Enum.Interval, RemoteCom.Service.Intervals>()
        {
            { Commons.Enum.Interval.Hour, RemoteCom.Service.Intervals.Hour },
            { Commons.Enum.Interval.Minute15, RemoteCom.Service.Intervals.QuarterHour },
            { Commons.Enum.Interval.Day, RemoteCom.Service.Intervals.Day },
            { Commons.Enum.Interval.Month, RemoteCom.Service.Intervals.Month },
            { Commons.Enum.Interval.Week, RemoteCom.Service.Intervals.Week },
            { Commons.Enum.Interval.Minute, RemoteCom.Service.Intervals.Minute },
            { Commons.Enum.Interval.Minutes10, RemoteCom.Service.Intervals.TenMinutes },
            { Commons.Enum.Interval.Year, RemoteCom.Service.Intervals.Year },
        };
}
