/*
 * Common timestamped electrical reading that the device-specific measurement classes extend, with
 * a shallow Clone.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class MeasurementBase : TimeBased
    {
        /// <summary>
        /// Error is not nullable, so it reads 0 when unset, unlike the nullable readings below.
        /// </summary>
        public byte Error { get; set; }

        public int? PowerActive { get; set; }

        public int? PowerReactive { get; set; }

        public float? PhaseAngle { get; set; }

        public int? OperatingHours { get; set; }

        public int? OperatingMinutes { get; set; }

        public ushort? VoltageL1 { get; set; }
        public ushort? VoltageL2 { get; set; }
        public ushort? VoltageL3 { get; set; }

        public short? CurrentL1 { get; set; }
        public short? CurrentL2 { get; set; }
        public short? CurrentL3 { get; set; }

        public float? Frequency { get; set; }

        /// <summary>
        /// MemberwiseClone builds an object of the runtime type, so a derived instance comes back
        /// as that derived type, typed here as MeasurementBase.
        /// </summary>
        public MeasurementBase Clone()
        {
            return MemberwiseClone() as MeasurementBase;
        }
    }
}
