/*
 * Report configuration: a map from category to data-pair names, created empty at construction,
 * plus optional integer indexes for energy, operating time, yaw, nacelle and wind-direction
 * values.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class cfgReport
    {
        public cfgReport()
        {
            DatPairNames = new Dictionary<category, List<string>>();
        }
        /// <summary>
        /// Only the instance can replace the dictionary; callers add or change its entries in
        /// place.
        /// </summary>
        public Dictionary<category, List<string>> DatPairNames { get; private set; }
        /// <summary>
        /// Each index is nullable and stays null until set, so readers must check HasValue before
        /// using it.
        /// </summary>
        public int? IdxEnergyProdAbs { get; set; }
        public int? IdxEnergyProdDiff { get; set; }
        public int? IdxEnergyConsAbs { get; set; }
        public int? IdxEnergyConsDiff { get; set; }
        public int? IdxOpHours { get; set; }
        public int? IdxOpMinutes { get; set; }
        public int? IdxOpTotal { get; set; }
        public int? IdxPositionYaw { get; set; }
        public int? IdxPosNacelle { get; set; }
        public int? IdxWindDir1AvgX { get; set; }
        public int? IdxWindDir1AvgY { get; set; }
        public int? IdxWindDir1Avg { get; set; }
        public int? IdxWindDir2AvgX { get; set; }
        public int? IdxWindDir2AvgY { get; set; }
        public int? IdxWindDir2Avg { get; set; }
        public int? IdxWindDir5AvgX { get; set; }
        public int? IdxWindDir5AvgY { get; set; }
        public int? IdxWindDir5Avg { get; set; }
    }
}
