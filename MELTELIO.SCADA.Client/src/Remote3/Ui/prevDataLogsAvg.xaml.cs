/*
 * Code-behind for an averaged data-log view built on dataLogs. It forwards each CfgReport change
 * to the GdVw grid and formats the grid's Time column from the selected averaging interval.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;


namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class prevDataLogsAvg
      : dataLogs
    {
        public prevDataLogsAvg()
        {
            InitializeComponent();

            // Registers the change handler for CfgReport on this instance, so GdVw is updated on
            // every new value.
            DependencyPropertyDescriptor.FromProperty(CfgReportProperty,
              typeof(prevDataLogsAvg)).AddValueChanged(
              this, new EventHandler(CfgReportChanged));
        }
        /// <summary>
        /// Binds the Time column's DataFormatString to IntervalReportHistAvgSel, converted by
        /// FormatIntervalConv. It differs from the plant view only in this path.
        /// </summary>
        private void GdVwContextChanged(object sender,
          DependencyPropertyChangedEventArgs evtArgs)
        {
            (GdVw.Columns["Time"] as
            Telerik.Windows.Controls.GridViewDataColumn).SetBinding(
              Telerik.Windows.Controls.GridViewBoundColumnBase.
              DataFormatStringProperty, new Binding("IntervalReportHistAvgSel")
              {
                  Converter = Application.Current.Resources[
                  "FormatIntervalConv"] as formatIntervalConv
              });
        }
        /// <summary>
        /// Passes the current CfgReport to GdVw after each change.
        /// </summary>
        private void CfgReportChanged(object sender, EventArgs evtArgs)
        {
            GdVw.SetCfgReport(CfgReport);
        }
    }
}
