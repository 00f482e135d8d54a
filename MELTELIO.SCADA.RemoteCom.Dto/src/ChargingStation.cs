/*
 * Holds charging station readings, each nullable so that absent values stay null: requested,
 * maximal and actual voltage and current, active power, Soc, minimal balance minutes and the DCDC
 * module count, which is a double.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class ChargingStation
    {
        public double? VoltageRequested { get; set; }

        public double? VoltageMax { get; set; }

        public double? Voltage { get; set; }

        public double? CurrentRequested { get; set; }

        public double? CurrentMax { get; set; }

        public double? Current { get; set; }

        public double? PowerActive { get; set; }

        public double? Soc { get; set; }
 
        public double? MinutesBalanceTimeMinimal { get; set; }

        public double? CountModulsDCDC { get; set; }
    }
}
