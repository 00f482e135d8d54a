namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Defines a local control set value presetting.
    /// </summary>
    public class LocCtrlSetValPresetting
    {
        /// <summary>
        /// Creates a new object that is a copy of the object.
        /// </summary>
        /// 
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // MemberwiseClone gives a shallow copy; all fields here are value types, so the copy
            // shares no state with the original and edits to it never reach the source.
            return MemberwiseClone();
        }

        /// <summary>
        /// Gets or sets the id of the schedule.
        /// </summary>
        public byte bId { get; set; }

        /// <summary>
        /// Gets or sets the day of the week of the schedule.
        /// </summary>
        public byte bDayOfWeek { get; set; }

        /// <summary>
        /// Gets or sets the hour of the schedule.
        /// </summary>
        public byte bHour { get; set; }

        /// <summary>
        /// Gets or sets the minute of the schedule.
        /// </summary>
        public byte bMinute { get; set; }

        /// <summary>
        /// Gets or sets the second of the schedule.
        /// </summary>
        public byte bSecond { get; set; }

        /// <summary>
        /// Gets or sets the relative set power value in percent.
        /// </summary>
        public double dRelPowerSetValue { get; set; }

        /// <summary>
        /// Gets or sets the phase angle set value in °.
        /// </summary>
        public double dPhaseAngleSetValue { get; set; }
    }
}
