namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents the operating values of a para het system.
    /// </summary>
    public class PlantDevOpValsIceAccWarn
    {
        /// <summary>
        /// Gets or sets the status of the plant device.
        /// </summary>
        public PlantDevStatusIceAccWarn Status { get; set; }
        
        /// <summary>
        /// Gets a value if the 'ice accretion warning' mode ice accretion is detected with power curve (0 or 1).
        /// </summary>
        public bool IsIceAccDetPowerCurve => Status.HasFlag(PlantDevStatusIceAccWarn.IceAccDetPowerCurve);

        /// <summary>
        /// Gets a value if the 'ice accretion warning' mode ice accretion is detected preventive (0 or 1).
        /// </summary>
        public bool IsIceAccDetPreventive => Status.HasFlag(PlantDevStatusIceAccWarn.IceAccDetPreventive);

        /// <summary>
        /// Gets a value if the 'ice accretion warning' mode ice accretion is detected with sensor (0 or 1).
        /// </summary>
        public bool IsIceAccDetSensor => Status.HasFlag(PlantDevStatusIceAccWarn.IceAccDetSensor);

        /// <summary>
        /// Gets a value if the 'ice accretion warning' mode control system is set to SCADA (0 or 1).
        /// </summary>
        public bool IsControlScada => Status.HasFlag(PlantDevStatusIceAccWarn.ControlScada);

        /// <summary>
        /// Gets a value if the 'ice accretion warning' mode ice accretion is detected by a superior system (0 or 1).
        /// </summary>
        public bool IsIceAccDetSuperior => Status.HasFlag(PlantDevStatusIceAccWarn.IceAccDetSuperior);

        /// <summary>
        /// Gets the value.
        /// </summary>
        public ushort Value => (byte)Status;
    }
}
