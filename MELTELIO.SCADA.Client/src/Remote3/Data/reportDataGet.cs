using MELTELIO.SCADA.Commons.Enum;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    /// <summary>
    /// Input of the data report: the data logger instance (e.g. "WECSTD") and the interval the
    /// report sums up per row.
    /// </summary>
    public class reportDataGet : reportGet
    {
        public reportDataGet()
        {
            Presentations = new List<presentation> { presentation.TabularGroupedByPlant, presentation.TabularGroupedByTime, presentation.Csv };
            Intervals = new List<Interval> { Interval.Day, Interval.Week, Interval.Month, Interval.Year };
        }

        public string SelType { get; set; }

        public Interval? SelInterval { get; set; }

        /// <summary>
        /// The periods a row of the report can sum up.
        /// </summary>
        public List<Interval> Intervals { get; }

        /// <summary>
        /// The data logger instances the configuration names.
        /// </summary>
        public List<string> Types => (Application.Current as applicationRemote)?.DataApp?.CfgScada?.InstNames.Keys.ToList() ?? new List<string>();
    }
}
