/*
 * Serializable chart layout for trigger logs, holding a name, vertical axes and one series per
 * channel. The default constructor pads to the maximum counts with cycled colors and shows only
 * the first series. The copy constructor copies axes and series through their copy constructors
 * and prefixes the name with "new ".
 */
namespace MELTELIO.SCADA.Client.Remote3.Data
{
    using System.Collections.Generic;

    [System.Serializable]
    public class chartCfgTrigLog
    {
        public chartCfgTrigLog()
        {
            this.sName = "default";

            this.objAxis = new List<axis>();
            this.objSeries = new List<series>();

            this.AddCntMaxAxisAndSeries();
            this.objSeries[0].oIsShown = true;
        }

        public chartCfgTrigLog(chartCfgTrigLog chartCfgTrigLog)
        {
            this.sName = "new " + chartCfgTrigLog.sName;

            this.objAxis = new List<axis>();
            this.objSeries = new List<series>();

            // The copy constructor does not pad the lists and does not copy oIsIdx.
            foreach (var it in chartCfgTrigLog.objAxis) { this.objAxis.Add(new axis(it)); }
            foreach (var it in chartCfgTrigLog.objSeries) { this.objSeries.Add(new series(it)); }
        }

        public const byte CNT_MAX_AXIS_VERTICAL = 4;
        /// <summary>
        /// Only adds entries: lists already at or above the limits are left unchanged.
        /// </summary>
        public void AddCntMaxAxisAndSeries()
        {
            while (this.objAxis.Count < CNT_MAX_AXIS_VERTICAL)
            {
                this.objAxis.Add(new axis());
            }

            while (this.objSeries.Count < Protocol.TrigLogEventInfo.CNT_MAX_CHANNELS_TRIGGER_LOG)
            {
                // Colors cycle by series index modulo the palette length, so with a palette of 8,
                // series 8 gets the same color as series 0.
                var index = this.objSeries.Count % dataApp.COLORS.Length;
                this.objSeries.Add(new series(new color() { bAlpha = dataApp.COLORS[index].A, bRed = dataApp.COLORS[index].R, bGreen = dataApp.COLORS[index].G, bBlue = dataApp.COLORS[index].B }));
            }
        }

        public string sName { get; set; }

        public List<axis> objAxis { get; private set; }

        public List<series> objSeries { get; private set; }

        public bool oIsIdx { get; set; }
    }
}
