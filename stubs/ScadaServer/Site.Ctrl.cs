// Stand-in of a SCADA server (not the product's server): the site's state of the location's
// control tabs (parameter changes, control device, power management, nav lights' manual test,
// farm control).
using System;
using System.Collections.Generic;
using System.Linq;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace StandIn.Scada
{
    public partial class Site
    {
        /// <summary>
        /// The parameter writes of the plants, as logged.
        /// </summary>
        public List<ParameterPlant> ParameterChanges { get; } = new List<ParameterPlant>();

        /// <summary>
        /// Configuration of the 5 controllers (their plants are those of <see cref="SetpointsCtrlDevice"/>):
        /// the types of interface, active and reactive power, reactive to active power, voltage,
        /// frequency power and mode (0: none), and the sample rate.
        /// </summary>
        public List<(byte Face, byte PowerAct, byte PowerReact, byte PowerReactPowerAct, byte Voltage, byte FreqPower, byte Mode, ushort SampleRate)> CfgsCtrlDevice { get; } =
            Enumerable.Range(0, 5).Select(i => i == 0 ? ((byte)1, (byte)1, (byte)1, (byte)3, (byte)1, (byte)1, (byte)1, (ushort)1000) : default).ToList();

        /// <summary>
        /// Power management groups by id (the ids of <see cref="TimeSlots"/>).
        /// </summary>
        public Dictionary<byte, GroupPowerMgmt> GroupsPowerMgmt { get; } = new Dictionary<byte, GroupPowerMgmt>
        {
            [1] = new GroupPowerMgmt { IdsPlant = { 1, 2 }, SensorAvg = 62, SensorMax = 80, SensorMin = 40, ContrAvg = 60, ContrMax = 75, ContrMin = 45, HystPRel = 5, HystP = 5, PMax = 4000, PPos = 90, SetpointPowerActive = 100 }
        };

        /// <summary>
        /// Power management state of the plants of the groups.
        /// </summary>
        public Dictionary<byte, PlantPowerMgmt> PlantsPowerMgmt { get; } = new byte[] { 1, 2 }.ToDictionary(idPlant => idPlant, idPlant => new PlantPowerMgmt
        {
            DateTimeInit = new DateTime(2026, 10, 1), Priority = idPlant, Mode = 100, PowerWish = 50, PowerMax = 80, PowerDefault = 10
        });

        /// <summary>
        /// The last manual test of the navigation lights: count of cycles and the masks and averages it tests.
        /// </summary>
        public (byte CntCycles, NavigationLightCtrl Ctrl) NavLightManualTest { get; set; } = (0, new NavigationLightCtrl());

        /// <summary>
        /// Farm control (FARMCTR1): status, operation values (absolute and relative power setpoint,
        /// phase angle setpoint, absolute power and phase angle, relative power and phase angle
        /// control values, calculated power, integration, plant factor, dP/dt switch) and
        /// parameters (default relative power and phase angle, power and phase slope, 100 % power,
        /// power control constant and hysteresis, phase angle min and max, phi control constant
        /// and hysteresis).
        /// </summary>
        public (byte Status, double[] OpVals, double[] Params) FarmCtrl { get; set; } =
            (1, new double[] { 3000, 75, 0, 2222, 0, 74, 0, 2250, 0.5, 1, 0 }, new double[] { 100, 0, 10, 1, 4000, 0.5, 2, -20, 20, 0.5, 1 });
    }

    /// <summary>
    /// A power management group: its plants, sensor, controller values (in %) and parameters.
    /// </summary>
    public class GroupPowerMgmt
    {
        public List<byte> IdsPlant { get; } = new List<byte>();

        public byte TypeSensor { get; set; }

        public byte IdPlantSensor { get; set; }

        public double SensorAvg { get; set; }

        public double SensorMax { get; set; }

        public double SensorMin { get; set; }

        public double ContrAvg { get; set; }

        public double ContrMax { get; set; }

        public double ContrMin { get; set; }

        public double HystPRel { get; set; }

        public double HystP { get; set; }

        public double PMax { get; set; }

        public double PPos { get; set; }

        public double SetpointPowerActive { get; set; }
    }

    /// <summary>
    /// Power management of a plant: since when it runs, priority, mode (sent and received alike)
    /// and powers in kW.
    /// </summary>
    public class PlantPowerMgmt
    {
        public DateTime DateTimeInit { get; set; }

        public byte Priority { get; set; }

        public byte Mode { get; set; }

        public ushort PowerWish { get; set; }

        public ushort PowerMax { get; set; }

        public ushort PowerDefault { get; set; }
    }
}
