using MELTELIO.SCADA.Client.Remote3.Data;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Telerik.Windows.Controls.ChartView;
using Protocol = MELTELIO.SCADA.Client.Protocol;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Container for all GUI-components for listing the weather forecast values for a specific weather technology and its graphical representation in a chart.
    /// </summary>
    public partial class Forecast
    {
        /// <summary>
        /// Sets up <see cref="Forecast"/>.
        /// </summary>
        public Forecast()
        {
            // Builds the chart defined in XAML, including the CheckBox template whose events are
            // wired to the handlers below.
            this.InitializeComponent();
        }

        /// <summary>
        /// Handles when a <see cref="CheckBox"/> of the chart's item template has been checked
        /// and delegates this to <see cref="ChartSelSeries.MenuItemChecked"/>.
        /// </summary>
        ///<param name="sender">Object that triggered the event.</param>
        ///<param name="evtArgs">Arguments that relate to the event.</param>
        public void MenuItemChecked(object sender, RoutedEventArgs evtArgs)
        {
            // The template's Checked event is bound to this control in XAML, so the call is
            // forwarded to the chart, which owns the series selection.
            this.Chart.MenuItemChecked(sender, evtArgs);
        }

        /// <summary>
        /// Handles when a checked <see cref="CheckBox"/> of the chart's item template has been unchecked
        /// and delegates this to <see cref="ChartSelSeries.MenuItemUnchecked"/>.
        /// </summary>
        ///<param name="sender">Object that triggered the event.</param>
        ///<param name="evtArgs">Arguments that relate to the event.</param>
        public void MenuItemUnchecked(object sender, RoutedEventArgs evtArgs)
        {
            // Same forwarding as MenuItemChecked, for removing a series.
            this.Chart.MenuItemUnchecked(sender, evtArgs);
        }
    }
}
