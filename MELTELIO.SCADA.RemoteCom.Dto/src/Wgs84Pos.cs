namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Position in decimal degrees in the WGS84 reference system.
    /// </summary>
    public class Wgs84Pos
    {
        /// <summary>
        /// Latitude in the WGS84 reference system
        /// Southern hemisphere: <0
        /// Northern hemisphere >0
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// Longitude in the WGS84 reference system
        /// Western hemisphere <0
        /// Eastern hemisphere >0
        /// </summary>
        public double Longitude { get; set; }
    }
}
