namespace MELTELIO.SCADA.RemoteCom.Service
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Current availability of a device: status bytes and the seconds per T-time class, absolute
    /// and per interval (day, week, month, year).
    /// </summary>
    public class AvailabilityCurrent
    {
        public AvailabilityCurrent()
        {
            SecondsTTimes = new Dictionary<Intervals, List<uint>>();
        }

        public byte Status { get; set; }

        public byte StatusMemoryT5 { get; set; }

        public byte StatusMemoryService { get; set; }

        public byte StackingCntT5 { get; set; }

        public bool IsStatusUnkown { get; set; }

        public DateTime? DateTimeStart { get; set; }

        public List<uint> SecondsTTimeAbsolut { get; set; }

        public Dictionary<Intervals, List<uint>> SecondsTTimes { get; set; }

        /// <summary>
        /// Availability of the current day [%].
        /// </summary>
        public double? Day => GetAvailability(Intervals.Day);

        public double? Week => GetAvailability(Intervals.Week);

        public double? Month => GetAvailability(Intervals.Month);

        public double? Year => GetAvailability(Intervals.Year);

        private double? GetAvailability(Intervals interval)
        {
            return SecondsTTimes.TryGetValue(interval, out var secondsTTimes) ? Calculation.CalcAvailability(secondsTTimes) : null;
        }
    }
}
