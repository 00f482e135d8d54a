/*
 * Named, timestamped value of any type with a Quality that the constructor creates, plus a typed
 * double view of the value.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class Signal : TimeBased
    {
        public Signal()
        {
            Quality = new Quality();
        }
        public String Name { get; set; }
        public Object Value { get; set; }
        public Quality Quality { get; set; }

        public double? ValueDouble
        {
            get
            {
                // The as cast gives null instead of throwing when Value is not a boxed double; for
                // example, a boxed int 5 gives null, not 5.0.
                try
                {
                    return Value as double?;
                }
                catch
                {
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// Signal categories, numbered implicitly from 0 in declaration order.
    /// </summary>
    public enum CategorySignal
    {
        SpeedWind,
        VaneWind,
        SpeedRotRotor,
        PowerActive,
        PhaseAngle,
        PowerReactive,
        PositionNacelle,
        OperatingHours,
        EnergyProd,
        OperatingMinutes,
        Voltage,
        Current,
        Frequency,
        Temperature
    }
}
