/*
 * Turbine power and reactive-power parameter set. No field is nullable, so an unset field reads as
 * its default value, 0 for the numbers.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class ParameterWec
    {
        public double Power { get; set; }
        public double PhaseAngle { get; set; }
        public double PowerSlope { get; set; }
        public double PowerControl { get; set; }
        public ModusOperating OperatingModus { get; set; }
        public double ReactivePower_Power { get; set; }
        public double ReactivePowerAbsolute { get; set; }
        public double SetValReactivePower_Power { get; set; }
        public double SetValReactivePower { get; set; }
        public double PowerNominal { get; set; }
        public double ReactivePowerNominal { get; set; }

        /// <summary>
        /// Returns object, so callers must cast the result to ParameterWec; the numeric fields are
        /// copied by value.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
