/*
 * Turbine measurement that extends MeasurementBase with wind, rotor, nacelle, energy and
 * availability values. It derives a wind direction on read and offers a typed shallow clone.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class MeasurementWec : MeasurementBase
    {
        public double? SpeedWind { get; set; }

        public double? VaneWind { get; set; }

        public double? SpeedRotRotor { get; set; }

        public double? PositionNacelle { get; set; }

        public double? EnergyProd { get; set; }

        public double? PowerActiveAvailWind { get; set; }
        public double? PowerActiveAvailTechnical { get; set; }
        public double? PowerActiveAvailForceMajeure { get; set; }
        public double? PowerActiveAvailExternal { get; set; }
        public double? CosPhi { get; set; }

        public double? PowerActiveMax { get; set; }

        public double? RotationsNacelle { get; set; }

        public int? PowerReactiveAbsorption { get; set; }

        public int? PowerReactiveGeneration { get; set; }

        /// <summary>
        /// Adds the nacelle position to the vane reading, e.g. 90 and 15 give 105; the result is
        /// null if either value is missing.
        /// </summary>
        public double? DirectionWind
        {
            get
            {
                if (!PositionNacelle.HasValue || !VaneWind.HasValue)
                    return null;
                return PositionNacelle + VaneWind;
            }
        }

        /// <summary>
        /// Hides the base Clone so the copy comes back typed as MeasurementWec; DirectionWind needs
        /// no copying because it is computed from the copied fields.
        /// </summary>
        public new MeasurementWec Clone()
        {
            return this.MemberwiseClone() as MeasurementWec;
        }
    }
}
