namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Reception quality of one satellite.
    /// </summary>
    public class Satellite
    {
        /// <summary>
        /// ID of the corresponding satellite
        /// </summary>
        public byte Id { get; set; }

        /// <summary>
        /// Quality of the reception of the corresponding satellite
        /// </summary>
        public byte RelSnr { get; set; }
    }
}
