using System.Collections.Generic;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public partial class cfgScada
    {
        /// <summary>
        /// Controller types that can draw power from the grid; any type not listed counts as unable
        /// to. The set is public and mutable, so a change affects every reader.
        /// </summary>
        public static HashSet<ControlType> CanConsumePower = new HashSet<ControlType>
        {
            ControlType.CS82,
            ControlType.EP4_CS01,
            ControlType.EP3_CS02,
            ControlType.CS126,
            ControlType.CS48,
            ControlType.CS101,
            ControlType.EP5_CS03,
            ControlType.LP2_CS01
        };

        /// <summary>
        /// Upper rotor speed limit per controller type, used for display and plausibility checks. A
        /// type with no entry here makes the indexer throw KeyNotFoundException, so lookups should
        /// use TryGetValue or add the type first.
        /// </summary>
        public static Dictionary<ControlType, double> WecSpeedRotorRotationMax = new Dictionary<ControlType, double>
        {
            { ControlType.CS82, 25 },
            { ControlType.EP4_CS01, 20 },
            { ControlType.CS31a, 70 },
            { ControlType.EP3_CS02, 20 },
            { ControlType.CS30, 60 },
            { ControlType.PICS, 20 },
            { ControlType.CS32, 50 },
            { ControlType.CS40, 60 },
            { ControlType.CS66, 30 },
            { ControlType.CS44a, 60 },
            { ControlType.CS58a, 35 },
            { ControlType.CS70a, 30 },
            { ControlType.CS126, 15 },
            { ControlType.CS44b, 60 },
            { ControlType.CS58b, 35 },
            { ControlType.CS70b, 30 },
            { ControlType.CS48, 40 },
            { ControlType.LP2_CS01, 20 },
            { ControlType.CS101, 20 },
            { ControlType.EP5_CS03, 20 },
        };
    }
}
