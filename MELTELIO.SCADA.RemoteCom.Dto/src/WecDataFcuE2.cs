namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Aggregated turbine values of an FCU group. CountTotal is the only member that is not
    /// nullable.
    /// </summary>
    public class WecDataFcuE2
    {
        /// <summary>
        /// Total number of wind turbines
        /// </summary>
        public byte CountTotal { get; set; }

        /// <summary>
        /// Number of available wind turbines
        /// </summary>
        public byte? CountAvailable { get; set; }

        /// <summary>
        /// Number of turbines that are active.
        /// </summary>
        public byte? CountActiveFci { get; set; }

        /// <summary>
        /// Number of turbines that can be controlled.
        /// </summary>
        public byte? CountControllable { get; set; }

        /// <summary>
        /// Total power in [W]
        /// </summary>
        public uint? ActivePowerTotal { get; set; }

        /// <summary>
        /// Total power for controllable WTs in [W]
        /// </summary>
        public uint? ActivePowerControllable { get; set; }

        /// <summary>
        /// Total available power in [W]
        /// </summary>
        public uint? ActivePowerAvailable { get; set; }

        /// <summary>
        /// Athwart average wind speed in [m/s]
        /// </summary>
        public double? WindSpeedAverage { get; set; }

        /// <summary>
        /// Rotor position of the Group Master or calculated average of all Wecs
        /// </summary>
        public ushort? NacellePositionAverage { get; set; }

        /// <summary>
        /// Reactive power available for absorption, held as a signed value.
        /// </summary>
        public int? ReactivePowerAvailableAbsorption { get; set; }

        public int? ReactivePowerAvailableGeneration { get; set; }

    }
}
