namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents the operating values of a data het system.
    /// </summary>
    public class PlantDevOpValsRbh
    {
        /// <summary>
        /// Gets or sets the status of the plant device.
        /// </summary>
        public PlantDevStatusRbh Status { get; set; }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public ushort Value => (ushort)Status;
        
        /// <summary>
        /// Gets a value if automatic heating is allowed (0 or 1).
        /// </summary>
        public bool IsAutomaticHeatingAllowed => Status.HasFlag(PlantDevStatusRbh.AutomaticHeatingAllowed);

        /// <summary>
        /// Gets a value if automatic heating is suppressed (0 or 1).
        /// </summary>
        public bool IsAutomaticHeatingSuppressed => Status.HasFlag(PlantDevStatusRbh.AutomaticHeatingSuppressed);

        /// <summary>
        /// Gets a value if manual heating is done by WEC (0 or 1).
        /// </summary>
        public bool IsManualHeatingWec => Status.HasFlag(PlantDevStatusRbh.ManualHeatingWec);

        /// <summary>
        /// Gets a value if manual heating is done by SCADA (0 or 1).
        /// </summary>
        public bool IsManualHeatingScada => Status.HasFlag(PlantDevStatusRbh.ManualHeatingScada);

        /// <summary>
        /// Gets a value if automatic heating is stopped by wec (0 or 1).
        /// </summary>
        public bool IsAutomaticHeatingWecStopped => Status.HasFlag(PlantDevStatusRbh.AutomaticHeatingWecStopped);

        /// <summary>
        /// Gets a value if automatic heating is done by wec (0 or 1).
        /// </summary>
        public bool IsAutomaticHeatingWecInOperation => Status.HasFlag(PlantDevStatusRbh.AutomaticHeatingWecInOperation);

        /// <summary>
        /// Gets a value if preventive heating is done (0 or 1).
        /// </summary>
        public bool IsPreventiveHeating => Status.HasFlag(PlantDevStatusRbh.PreventiveHeating);

        /// <summary>
        /// Gets a value if manual heating is done by SCADA with WEC is stopped (0 or 1).
        /// </summary>
        public bool IsManualHeatingScadaWecStopped => Status.HasFlag(PlantDevStatusRbh.ManualHeatingScadaWecStopped);

        /// <summary>
        /// Gets a value if manual heating is done by SCADA with WEC is in production (0 or 1).
        /// </summary>
        public bool IsManualHeatingScadaWecInOperation => Status.HasFlag(PlantDevStatusRbh.ManualHeatingScadaWecInOperation);

        /// <summary>
        /// Gets a value if no power consumption available (0 or 1).
        /// </summary>
        public bool IsNoPowerConsAvail => Status.HasFlag(PlantDevStatusRbh.NoPowerConsAvail);

        /// <summary>
        /// Gets a value if the heating is faulty (0 or 1).
        /// </summary>
        public bool IsHeatingFaulty => Status.HasFlag(PlantDevStatusRbh.HeatingFaulty);

        /// <summary>
        /// Gets a value if heating is allowed named WEC in operation (0 or 1).
        /// </summary>
        public bool IsHeatingAllowedWecInOperation => Status.HasFlag(PlantDevStatusRbh.HeatingAllowedWecInOperation);
        
        /// <summary>
        /// Gets a value if preventive heating is allowed named WEC in operation (0 or 1).
        /// </summary>
        public bool IsPreventiveHeatingAllowed => Status.HasFlag(PlantDevStatusRbh.PreventiveHeatingAllowed);

        /// <summary>
        /// Gets a value if rotorblade heating is installed (0 or 1).
        /// </summary>
        public bool IsHeatingInstalled => Status.HasFlag(PlantDevStatusRbh.HeatingInstalled);
    }
}
