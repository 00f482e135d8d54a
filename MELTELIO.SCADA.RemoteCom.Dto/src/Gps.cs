/*
 * Holds Gps state: the UTC offset in winter time, the summer and winter time changes, a satellite
 * count and list, evaluation, sync and time modes, a UTC flag, a weekday, an optional date and
 * time, a Wgs84 position, a status and a short time difference.
 */
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class Gps
    {
        public Gps()
        {
            Satellites = new List<Satellite>();
        }

        public TimeSpan TimeSpanDiffUtcLocalWinterTime { get; set; }

        public TimeChange TimeChangeSummerTime { get; set; }

        public TimeChange TimeChangeWinterTime { get; set; }

        /// <summary>
        /// SatelliteCnt is set separately from Satellites, and nothing here keeps it equal to the
        /// list's count.
        /// </summary>
        public byte SatelliteCnt { get; set; }

        public List<Satellite> Satellites { get; set; }

        public byte GpsEvalModus { get; set; }

        public byte GpsTimeSync { get; set; }

        public bool IsUTCTime { get; set; }

        public byte DayOfWeek { get; set; }

        public DateTime? DateTime { get; set; }

        public byte GpsTimeModus { get; set; }

        public Wgs84Pos Wgs84Pos { get; set; }

        public byte GpsStatus { get; set; }

        public short TimeDiff { get; set; }
    }
}
