namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// One time slot of power management within an application group.
    /// </summary>
    public class PowerMgmtTimeSlot
    {
        /// <summary>
        /// Index of time slot
        /// </summary>
        public byte Idx { get; set; }

        /// <summary>
        /// ID of the application group
        /// </summary>
        public byte IdGroup { get; set; }

        /// <summary>
        /// Time at which the time slot announced by 
        /// IdxEventTimeSlotStart and ends with IdxEventTimeSlotEnd
        /// </summary>
        public Time TimeStart { get; set; }

        /// <summary>
        /// END of the time slot announced by IdxEventTimeSlotStart 
        /// </summary>
        public Time TimeEnd { get; set; }

        /// <summary>
        /// Weekdays
        /// </summary>
        public Weekday Weekday { get; set; }

        /// <summary>
        /// Setpoint, available active power during the time slot
        /// </summary>
        public ushort SetpointPowerActive { get; set; }

        /// <summary>
        /// Name of the user executing the time slot change
        /// </summary>
        public string UserName { get; set; }
    }
}
