using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.ChartView;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class Chart : ChartSelSeries
    {
        public Chart()
        {
            // init class
            InitializeComponent();

        }
    }

    /// <summary>
    /// Live chart whose time axis always shows the last 60 seconds up to now.
    /// </summary>
    public class chartCurrent
        : Chart
    {
        public chartCurrent()
            : base()
        {
            // data time axis
            DateTimeContinuousAxis dateTimeAxis = new DateTimeContinuousAxis();
            // Ticks every second with HH:mm:ss labels; SmartStep thins out labels that would
            // overlap.
            dateTimeAxis.MajorStepUnit = Telerik.Charting.TimeInterval.Second;
            dateTimeAxis.LabelFormat = "HH:mm:ss";
            dateTimeAxis.SmartLabelsMode = Telerik.Charting.AxisSmartLabelsMode.SmartStep;

            // time horizontal axis
            HorizontalAxis = dateTimeAxis;

            // timer
            // Runs on the UI dispatcher, so the tick handler can set axis properties directly.
            // Background priority lets rendering and input run first. The timer is kept in a
            // property so that it stays referenced.
            DispatcherTimer = new System.Windows.Threading.DispatcherTimer(TimeSpan.FromMilliseconds(1000), System.Windows.Threading.DispatcherPriority.Background, DispatcherTimerTick, System.Windows.Application.Current.Dispatcher);

        }

        private void DispatcherTimerTick(object sender, EventArgs evtArgs)
        {
            // Takes one timestamp for both bounds so the window is exactly 60 s, for example from
            // 12:00:00 to 12:01:00.
            DateTime dNow = System.DateTime.Now;
            (HorizontalAxis as DateTimeContinuousAxis).Minimum = dNow.AddSeconds(-60);
            (HorizontalAxis as DateTimeContinuousAxis).Maximum = dNow;
        }

        private System.Windows.Threading.DispatcherTimer DispatcherTimer { get; set; }
    }
}
