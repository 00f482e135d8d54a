/*
 * Holds filter settings for selecting data logs: a file-extension prefix, an optional plant group,
 * a set of control types, a user level and name lists keyed by interval.
 */
using MELTELIO.SCADA.Commons.Enum;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class DataLogConstraint
    {
        public DataLogConstraint()
        {
            CtrlTypes = new HashSet<ControlType>();
            DatPairNames = new Dictionary<Interval, List<string>>();
        }

        public string FileExtensionPrefix { get; set; }
        public PlantGroup? PlantGroup { get; set; }
        public HashSet<ControlType> CtrlTypes { get; set; }
        public UserLevel Type { get; set; }
        /// <summary>
        /// Has no setter, so callers fill the dictionary created in the constructor instead of
        /// replacing it.
        /// </summary>
        public Dictionary<Interval, List<string>> DatPairNames { get; }
    }
}
