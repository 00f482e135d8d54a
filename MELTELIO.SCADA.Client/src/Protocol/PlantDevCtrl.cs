namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents a plant device control.
    /// </summary>
    public class PlantDevCtrl
    {
        /// <summary>
        /// Represents the different types of a plant device.
        /// </summary>
        public enum PlantDevType
        {
            /// <summary>
            /// Rotor blade heating.
            /// </summary>
            RotorBladeHeating = 1,

            /// <summary>
            /// Ice accretion warning.
            /// </summary>
            IceAccretionWarning = 2,
        };

        /// <summary>
        /// Gets or sets the plant device type.
        /// </summary>
        public PlantDevType PlDeviceType { get; set; }

        /// <summary>
        /// Gets or sets the control action
        /// 0x0000: Request state
        /// 0x0001 - 0xFFFF: Request setup (according to the version 1.31)
        ///     Rotor blade heating: 0x0001, 0x0003, 0x0005 for switching off, 0x0002, 0x0004, 0x0006 for switching on
        ///     Ice accretion warning: 0x0001, 0x0003, 0x0005, 0x0007 for switching off, 0x0002, 0x0004, 0x0006, 0x008 for switching on
        ///     All other values are reserved.
        /// </summary>
        public ushort CtrlAction { get; set; }
    }
}
