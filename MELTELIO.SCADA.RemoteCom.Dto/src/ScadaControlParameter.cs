namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Scheduled setpoint for a day of the week and a time of day.
    /// </summary>
    public class ScadaControlParameter
    {
        /// <summary>
        /// The day of the week.
        /// </summary>
        public byte DayOfWeek { get; set; }
        /// <summary>
        /// The hour.
        /// </summary>
        public byte Hour { get; set; }
        /// <summary>
        /// The minute.
        /// </summary>
        public byte Minute { get; set; }
        /// <summary>
        /// The second.
        /// </summary>
        public byte Second { get; set; }
        /// <summary>
        /// The relative active power setpoint.
        /// </summary>
        public double RelativePowerSetValue { get; set; }
        /// <summary>
        /// The phase angle setpoint.
        /// </summary>
        public double PhaseAngleSetValue { get; set; }
    }
}
