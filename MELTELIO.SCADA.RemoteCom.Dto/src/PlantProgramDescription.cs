namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Plantprogram Description
    /// </summary>
    public class PlantProgramDescription
    {
        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the index value
        /// </summary>
        public ushort IdxDisplay { get; set; }
    }
}
