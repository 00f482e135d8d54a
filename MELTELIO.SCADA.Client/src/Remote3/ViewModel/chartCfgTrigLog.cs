/*
 * Wraps a stored trigger-log chart configuration for binding, exposing wrapped axis and series
 * lists and pass-through Name and IsIdx properties. Setters write straight into the data object
 * and raise PropertyChanged. The instance listens to its own event, so any such change marks the
 * application's trigger-log configuration as changed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class chartCfgTrigLog : Notify
    {
        public chartCfgTrigLog(Data.chartCfgTrigLog chartCfgTrigLog)
        {
            objChartCfgTrigLog = chartCfgTrigLog;

            // The wrapper lists are filled in the data lists' order, so index n in objAxis or
            // objSeries matches index n in the data object.
            objSeries = new List<series>();
            objAxis = new List<axis>();
            foreach (Data.axis objItem in chartCfgTrigLog.objAxis)
            {
                objAxis.Add(new axis(objItem));
            }
            foreach (Data.series objItem in chartCfgTrigLog.objSeries)
            {
                objSeries.Add(new series(objItem));
            }
            PropertyChanged += ChartCfgTrigLogPropertyChanged;
        }

        private void ChartCfgTrigLogPropertyChanged(object sender, PropertyChangedEventArgs propChgdEvtArgs)
        {
            ((applicationRemote)Application.Current).DataApp.MgmtCfgTriggerLog.IsChanged = true;
        }

        public Data.chartCfgTrigLog objChartCfgTrigLog { get; private set; }

        public List<axis> objAxis { get; private set; }

        public List<series> objSeries { get; private set; }

        public string Name
        {
            get { return objChartCfgTrigLog.sName; }
            set
            {
                objChartCfgTrigLog.sName = value;
                OnPropertyChanged("Name");
            }
        }

        public bool IsIdx
        {
            get { return objChartCfgTrigLog.oIsIdx; }
            set
            {
                objChartCfgTrigLog.oIsIdx = value;
                OnPropertyChanged("IsIdx");
            }
        }
    }
}
