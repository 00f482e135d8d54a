/*
 * Timestamped snapshot that inherits DateTime and DateTimeUtc from TimeBased. It holds nullable
 * active-power, reactive-power and fan readings, plus nullable status enums for the grid, DC,
 * station, fans, smoke detectors and inverters.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class Measurement1CSEVSEa : TimeBased
    {
        /// <summary>
        /// Every reading is nullable, so null means the value was not supplied, which is different
        /// from a reading of zero.
        /// </summary>
        public double? PowerActiveRequested { get; set; }
        public double? PowerActiveSystem { get; set; }
        public double? PowerActiveAvailable { get; set; }
        public double? PowerActiveDC { get; set; }
        public double? PowerActiveGrid { get; set; }
        public double? PowerReactiveSetpoint { get; set; }
        public double? PowerReactive { get; set; }
        public double? PowerReactiveAvailable { get; set; }
        public double? CosPhiSetpoint { get; set; }
        public double? Q_PSetpoint { get; set; }
        public double? SystemLimitationStation { get; set; }
        public double? Fan1 { get; set; }
        public double? Fan2 { get; set; }
        public double? Fan3 { get; set; }
        /// <summary>
        /// Each status is a nullable enum; a snapshot can carry numbers with no status, or a status
        /// with no numbers.
        /// </summary>
        public StatusOverview? StatusOverviewGrid { get; set; }
        public StatusOverview? StatusOverviewDC { get; set; }
        public StatusOverview? StatusOverviewStation { get; set; }
        public StatusFan? StatusFan1 { get; set; }
        public StatusFan? StatusFan2 { get; set; }
        public StatusFan? StatusFan3 { get; set; }
        /// <summary>
        /// The property is named StationInformation1 but its type is StatusInformation1.
        /// </summary>
        public StatusInformation1? StationInformation1 { get; set; }
        public StatusSmokeDetector? StatusSmokeDetector1 { get; set; }
        public StatusSmokeDetector? StatusSmokeDetector2 { get; set; }
        public StatusInverter? StatusInverter1 { get; set; }
        public StatusInverter? StatusInverter2 { get; set; }
    }
}
