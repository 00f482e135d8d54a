/*
 * Battery-style measurement that adds a nullable Soc and non-nullable charge and discharge energy
 * counters.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class MeasurementCSBCSa : MeasurementBase
    {
        public double? Soc { get; set; }

        public int EnergyCharge { get; set; }
        public int EnergyDischarge { get; set; }
    }
}
