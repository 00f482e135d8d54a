namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Defines the WEC parameters. 
    /// </summary>
    public class ParamWec
    {
        /// <summary>
        /// Defines types of power change.
        /// </summary>
        public enum operatingModus : byte
        {
            /// <summary>
            /// ΔP / Δt OFF.
            /// </summary>
            DpDtOff = 0,

            /// <summary>
            /// ΔP / Δt ON.
            /// </summary>
            DpDtOn = 1
        };

        /// <summary>
        /// Creates a new object that is a copy of the object,
        /// </summary>
        /// 
        /// <returns>A new object that is a copy of this instance.</returns>
        public object Clone()
        {
            // Shallow copy of the WEC parameters; all members are doubles or a byte enum, so the
            // clone can be edited per plant without touching the original.
            return MemberwiseClone();
        }

        /// <summary>
        /// Gets or sets the active power setpoint value in kW.
        /// </summary>
        public double dPower { get; set; }

        /// <summary>
        /// Gets or sets the phase angle value for cos φ setpoint value in °.
        /// </summary>
        public double dPhaseAngle { get; set; }

        /// <summary>
        /// Gets or sets the power slope value for power changes in kW / min.
        /// </summary>
        public double dPowerSlope { get; set; }

        /// <summary>
        /// Gets or sets the power change value in kW.
        /// </summary>
        public double dPowerControl { get; set; }

        /// <summary>
        /// Gets or sets the operating modus.
        /// </summary>
        public operatingModus OperatingModus { get; set; }

        /// <summary>
        /// Gets or sets the reacative power setpoint value for Q-P in kvar.
        /// </summary>
        public double dReactivePower_Power { get; set; }

        /// <summary>
        /// Gets or sets the reactive power setpoint value in kvar.
        /// </summary>
        public double dReactivePowerAbsolute { get; set; }

        /// <summary>
        /// Gets or sets the active power setpoint value to which the reactive power setpoint value refers for Q-P in kW.
        /// </summary>
        public double dSetValReactivePower_Power { get; set; }

        /// <summary>
        /// Gets or sets the active power setpoint value at which the reactive power comes into effect in kW.
        /// </summary>
        public double dSetValReactivePower { get; set; }

        /// <summary>
        /// Gets or sets the nominal power in kW.
        /// </summary>
        public double dPowerNominal { get; set; }

        /// <summary>
        /// Gets or sets the reactive power in kvar.
        /// </summary>
        public double dReactivePowerNominal { get; set; }
    }
}
