/*
 * Readings for one inverter, embedded twice in Measurement2CSEVSEa; it has no timestamp of its own
 * and relies on the containing record's time.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class MeasurementInverter
    {
        public double? CurrentL1 { get; set; }
        public double? CurrentL2 { get; set; }
        public double? CurrentL3 { get; set; }
        public double? VoltageZW { get; set; }
        public double? CurrentZW { get; set; }
        public double? PowerActiveZW { get; set; }
        public double? OperatingHours { get; set; }
        public double? EnergyConverted { get; set; }
    }
}
