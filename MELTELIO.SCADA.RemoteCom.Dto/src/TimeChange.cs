namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Daylight saving switch rule, given by week, day of week, month and hour.
    /// </summary>
    public class TimeChange
    {
        /// <summary>
        /// Week
        /// </summary>
        public byte Week { get; set; }

        /// <summary>
        /// Day of week
        /// </summary>
        public byte DayOfWeek { get; set; }

        /// <summary>
        /// Year
        /// </summary>
        public ushort Year { get; set; }

        /// <summary>
        /// Month
        /// </summary>
        public byte Month { get; set; }

        /// <summary>
        /// Hour
        /// </summary>
        public byte Hour { get; set; }

        /// <summary>
        /// Day
        /// </summary>
        public byte Day { get; set; }
    }
}
