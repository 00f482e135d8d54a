namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents a group power management parameter.
    /// </summary>
    public class ParamGroupPowerMgmt {
        /// <summary>
        /// Gets or sets the hysteresis value for the active power on which the power management for the group takes place in %.
        /// </summary>
        public double HystPRel { get; set; }

        /// <summary>
        /// Gets or sets the maximum group power value in kW.
        /// </summary>
        public double PMax { get; set; }
    }
}
