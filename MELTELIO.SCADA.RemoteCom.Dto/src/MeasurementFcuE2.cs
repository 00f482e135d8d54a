/*
 * Timestamped wrapper around one SystemFcuE2 reading, plus an extended variant that adds energy
 * and operating-hour totals; both offer shallow clones.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class MeasurementFcuE2 : TimeBased
    {
        public SystemFcuE2 FcuE2System { get; set; }

        /// <summary>
        /// The clone shares the same SystemFcuE2 instance, so a change to its values made through
        /// one copy shows in the other.
        /// </summary>
        public MeasurementFcuE2 Clone()
        {
            return MemberwiseClone() as MeasurementFcuE2;
        }
    }

    public class MeasurementFcuE2Ext : MeasurementFcuE2
    {
        public double? EnergyProduced { get; set; }

        public double? EnergyConsumed { get; set; }
        public double? EnergyReactiveProdInd { get; set; }
        public double? EnergyReactiveProdCap { get; set; }
        public double? OperatingHours { get; set; }

        /// <summary>
        /// new hides the base Clone; a call through a MeasurementFcuE2 reference runs the base
        /// method, which still returns this runtime type.
        /// </summary>
        public new MeasurementFcuE2Ext Clone()
        {
            return MemberwiseClone() as MeasurementFcuE2Ext;
        }
    }
}
