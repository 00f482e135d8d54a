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
            ControlType.Hermes,
            ControlType.SwingU1,
            ControlType.SwingBc3b300,
            ControlType.Smd,
            ControlType.ESyncAs20_2130x700,
            ControlType.ESyncAs24_2130x1200,
            ControlType.ESyncAs20_2710x1200,
            ControlType.ESyncAs24_2130x900
        };

        /// <summary>
        /// Upper rotor speed limit per controller type, used for display and plausibility checks. A
        /// type with no entry here makes the indexer throw KeyNotFoundException, so lookups should
        /// use TryGetValue or add the type first.
        /// </summary>
        public static Dictionary<ControlType, double> WecSpeedRotorRotationMax = new Dictionary<ControlType, double>
        {
            { ControlType.Hermes, 25 },
            { ControlType.SwingU1, 20 },
            { ControlType.Panther12_1, 70 },
            { ControlType.SwingBc3b300, 20 },
            { ControlType.Panther22_11, 60 },
            { ControlType.SwingBc392Q11, 20 },
            { ControlType.Panther22_1, 50 },
            { ControlType.Panther16_1, 60 },
            { ControlType.Panther16_2, 30 },
            { ControlType.Panther22_2, 60 },
            { ControlType.Panther12_2, 35 },
            { ControlType.Panther16_4, 30 },
            { ControlType.Smd, 15 },
            { ControlType.Panther16_3, 60 },
            { ControlType.Panther16_3_5M, 35 },
            { ControlType.Panther12_3, 30 },
            { ControlType.ESyncAs20_2130x700, 40 },
            { ControlType.ESyncAs24_2130x900, 20 },
            { ControlType.ESyncAs24_2130x1200, 20 },
            { ControlType.ESyncAs20_2710x1200, 20 },
        };
    }
}
