namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents the operating values of plant devices like rotor blade heating.
    /// </summary>
    public class PlantDevOpVals
    {
        /// <summary>
        /// Gets or sets the type id.
        /// </summary>
        public byte TypeId { get; set; }

        /// <summary>
        /// Gets or sets the com error of the plant device.
        /// </summary>
        public byte ComError { get; set; }

        /// <summary>
        /// Gets or sets the rotor blade heating op vals if the plant device id is set to 1.
        /// </summary>
        public PlantDevOpValsRbh PlantDevOpValsRbh { get; set; }

        /// <summary>
        /// Gets or sets the ice accretion warning op vals if the plant device id is set to 1.
        /// </summary>
        public PlantDevOpValsIceAccWarn PlantDevOpValsIceAccWarn { get; set; }
    }
}
