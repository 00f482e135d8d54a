/*
 * Code-behind for a data-log view built on dataLogs. It pushes every change of the inherited
 * CfgReport property into the GdVw grid and binds the format of the grid's Time column to a
 * selected interval.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;


namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class prevDataLogPl
      : dataLogs
    {
        public prevDataLogPl()
        {
            InitializeComponent();

            // Subscribes to CfgReport changes on this instance only, so each new value reaches
            // GdVw through CfgReportChanged.
            DependencyPropertyDescriptor.FromProperty(CfgReportProperty,
              typeof(prevDataLogPl)).AddValueChanged(
              this, new EventHandler(CfgReportChanged));
        }
        /// <summary>
        /// Rebinds the Time column's DataFormatString to IntervalReportHistPlSel through the
        /// FormatIntervalConv resource. If no column is named Time, the cast yields null and the
        /// call throws.
        /// </summary>
        private void GdVwContextChanged(object sender,
          DependencyPropertyChangedEventArgs e)
        {
            (GdVw.Columns["Time"] as
            Telerik.Windows.Controls.GridViewDataColumn).SetBinding(
              Telerik.Windows.Controls.GridViewBoundColumnBase.
              DataFormatStringProperty, new Binding("IntervalReportHistPlSel")
              {
                  Converter = Application.Current.Resources[
                  "FormatIntervalConv"] as formatIntervalConv
              });
        }
        /// <summary>
        /// Hands the current CfgReport to GdVw on every change of the property.
        /// </summary>
        private void CfgReportChanged(object sender, EventArgs evtArgs)
        {
            GdVw.SetCfgReport(CfgReport);
        }
    }
}
