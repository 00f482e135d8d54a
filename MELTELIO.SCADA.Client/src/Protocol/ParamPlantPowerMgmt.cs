namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents a plant power management parameter.
    /// </summary>
    public class ParamPlantPowerMgmt {
        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        public byte Mode { get; set; }

        /// <summary>
        /// Gets or sets the power of a manual power mgmt. mode in kW.
        /// </summary>
        public ushort PowerManual { get; set; }
    }
}
