namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Park-wide figures computed over the devices; the scale of Availability and Com is not fixed
    /// here.
    /// </summary>
    public class AggregationWec
    {
        /// <summary>
        /// Summe der Wirkleistung der Devices
        /// </summary>
        public double PowerActiveSum { get; set; }

        /// <summary>
        /// Maximum der Wirkleistung der Devices
        /// </summary>
        public double PowerActiveMax { get; set; }

        /// <summary>
        /// Summe der Blindleistung des Parks
        /// </summary>
        public double PowerReactiveSum { get; set; }

        /// <summary>
        /// Mittelwert des Cosinus Phi des Parks
        /// </summary>
        public double CosPhiAverage { get; set; }

        /// <summary>
        /// Mittelwert der Windgeschwindigkeit
        /// </summary>
        public double SpeedWindAverage { get; set; }

        /// <summary>
        /// Mittelwert der Windrichtung
        /// </summary>
        public double DirectionWindAverage { get; set; }

        /// <summary>
        /// Verfügbarkeit
        /// </summary>
        public double Availability { get; set; }

        /// <summary>
        /// Grad der Kommunikation
        /// </summary>
        public double Com { get; set; }

        /// <summary>
        /// Anzahl der WECs
        /// </summary>
        public int CntWecs { get; set; }
    }
}
