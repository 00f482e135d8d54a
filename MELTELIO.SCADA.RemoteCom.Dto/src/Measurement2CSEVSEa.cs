/*
 * Timestamped grid-side snapshot holding two nested MeasurementInverter records and nullable
 * per-phase voltages, currents, phase angle, frequency and station hours.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class Measurement2CSEVSEa : TimeBased
    {
        /// <summary>
        /// The inverter records start null because nothing here creates them, so callers must
        /// assign them before reading their fields.
        /// </summary>
        public MeasurementInverter MeasurementInverter1 { get; set; }
        public MeasurementInverter MeasurementInverter2 { get; set; }
        public double? VoltageL1 { get; set; }
        public double? VoltageL2 { get; set; }
        public double? VoltageL3 { get; set; }
        public double? CurrentTotalL1 { get; set; }
        public double? CurrentTotalL2 { get; set; }
        public double? CurrentTotalL3 { get; set; }
        public double? PhaseAngle { get; set; }
        public double? Frequency { get; set; }
        public double? OperatingHoursStation { get; set; }
    }
}
