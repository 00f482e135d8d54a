namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using Telerik.Windows.Controls.ChartView;

    /// <summary>
    /// Representation panel for NT timeseries and SC timeseries operation mode <see cref="ViewModel.liveChannels"/>.
    /// </summary>
    public partial class plLiveChannels : Grid
    { 
        /// <summary>
        /// Initialize a new instance of a representation panel for NT timeseries and SC 
        /// timeseries operation mode <see cref="ViewModel.liveChannels"/>.
        /// </summary>
        public plLiveChannels()
        {
            // The dictionary must exist before InitializeComponent, since XAML-raised events such
            // as the combo box selection or check box handlers can reach ChartSeriesAdd during
            // component initialisation.
            this.SeriesShown = new Dictionary<byte, LineSeries>();
            this.InitializeComponent();
            // The axis is replaced in code after InitializeComponent, so any horizontal axis
            // declared in XAML is overwritten; the timer tick casts it back to this type.
            CartesianChart.HorizontalAxis = new DateTimeContinuousAxis
            {
                MajorStepUnit = Telerik.Charting.TimeInterval.Second,
                LabelFormat = "HH:mm:ss",
                SmartLabelsMode = Telerik.Charting.AxisSmartLabelsMode.SmartStep
            };
            
            // Initialize a new instance of a dispatcher timer <see cref="System.Windows.Threading.DispatcherTimer"/>
            this.DispatcherTimer = new System.Windows.Threading.DispatcherTimer(
                new(0, 0, 0, seconds: 1),
                System.Windows.Threading.DispatcherPriority.Background,
                this.DispatcherTimerTick,
                System.Windows.Application.Current.Dispatcher);
            this.Loaded += (sender, evtArgs) => this.DispatcherTimer.Start();
            this.Unloaded += (sender, evtArgs) => this.DispatcherTimer.Stop();
        }

        /// <summary>
        /// Handles the tick event of <see cref="DispatcherTimer"/>.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="evtArgs">Contains the event data.</param>
        private void DispatcherTimerTick(object sender, EventArgs evtArgs)
        {
            // Both axis bounds come from one captured time so the visible window is exactly 60
            // seconds wide on every tick, for example 12:00:00 to 12:01:00.
            DateTime dtimNow = DateTime.Now;
            (this.CartesianChart.HorizontalAxis as DateTimeContinuousAxis)!.Minimum = dtimNow.AddSeconds(-60);
            (this.CartesianChart.HorizontalAxis as DateTimeContinuousAxis)!.Maximum = dtimNow;
        }
        
        /// <summary>
        /// Gets a reference to the dispatcher timer task
        /// <see cref="System.Windows.Threading.DispatcherTimer"/>.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer DispatcherTimer { get; set; }

        /// <summary>
        /// Add a chart series.
        /// </summary>
        private void ChartSeriesAdd(byte bIdx)
        {
            LineSeries objSeries = new LineSeries();
            objSeries.CategoryBinding = new PropertyNameDataPointBinding("DateTime");
            // Each sample holds one value per channel, so channel bIdx reads position bIdx of the
            // sample's value list; the list must have at least bIdx + 1 entries.
            objSeries.ValueBinding = new Telerik.Windows.Controls.ChartView.GenericDataPointBinding<ViewModel.Sample, double?> { ValueSelector = smpl => (smpl.Values as List<double?>)![bIdx] };
            // The legend shows the channel number counted from one, so index 0 is titled "1".
            objSeries.LegendSettings = new Telerik.Windows.Controls.ChartView.SeriesLegendSettings { Title = (bIdx + 1).ToString() };
            objSeries.StrokeThickness = 1;
            objSeries.SetBinding(ChartSeries.ItemsSourceProperty, new System.Windows.Data.Binding("MgmtLiveCh.Samples"));
            // The colour and axis bindings index the configured channel list by bIdx, so the chart
            // index and the configuration index must stay the same.
            objSeries.SetBinding(CategoricalStrokedSeries.StrokeProperty, new System.Windows.Data.Binding("MgmtCfgLiveCh.CfgChartLiveChSel.LiveChs[" + bIdx.ToString() + "].objSeries.Color") { Converter = System.Windows.Application.Current.Resources["SolidColorBrushConv"] as solidColorBrushConv });
            // The converter picks one of these three axes from the channel's axis index, so that
            // index is expected to be 0, 1 or 2.
            object[] objAxesVertical = { this.Resources["VerticalAxis0"], this.Resources["VerticalAxis1"], this.Resources["VerticalAxis2"] };
            objSeries.SetBinding(CartesianSeries.VerticalAxisProperty, new System.Windows.Data.Binding("MgmtCfgLiveCh.CfgChartLiveChSel.LiveChs[" + bIdx.ToString() + "].objSeries.IdxVerticalAxis") { Converter = System.Windows.Application.Current.Resources["VerticalAxisConv"] as verticalAxisConv, ConverterParameter = objAxesVertical });
            this.CartesianChart.Series.Add(objSeries);
            // The indexer overwrites rather than throws if the channel is already shown, but the
            // earlier series would stay in the chart.
            this.SeriesShown[bIdx] = objSeries;
        }

        /// <summary>
        /// Remove a chart series.
        /// </summary>
        private void ChartSeriesRemove(byte bIdx)
        {
            // Throws KeyNotFoundException if the channel was never added, so add and remove calls
            // must stay paired.
            this.CartesianChart.Series.Remove(this.SeriesShown[bIdx]);
            this.SeriesShown.Remove(bIdx);
        }

        /// <summary>
        /// Set a chart configuration.
        /// </summary>
        private void SetCfgChart()
        {
            // Both collections are cleared together so the dictionary never refers to a series no
            // longer in the chart.
            this.CartesianChart.Series.Clear();
            this.SeriesShown.Clear();
            ViewModel.cfgChartLiveCh? cfgChartLiveCh = (System.Windows.Application.Current as applicationRemote)!.DataApp.MgmtCfgLiveCh.CfgChartLiveChSel;
            if (cfgChartLiveCh != null)
            {
                // A byte counter limits the loop to 255 channels; with more it would wrap to zero
                // and never end.
                for (byte bIdx = 0; bIdx < cfgChartLiveCh.LiveChs.Count; bIdx++)
                {
                    if (cfgChartLiveCh.LiveChs[bIdx].objSeries.IsShown)
                    {
                        this.ChartSeriesAdd(bIdx);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the selection changed event of the <see cref="ComboBox"/> control.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="evtArgs">Contains the event data.</param>
        private void ComboBoxSelectionChanged(object sender, SelectionChangedEventArgs evtArgs)
        {
            // Selection can change before a data context is set, and the chart is only rebuilt
            // once bindings have a source.
            if (this.DataContext != null)
            {
                this.SetCfgChart();
            }
        }

        /// <summary>
        /// Handles the checked event of the <see cref="CheckBox"/> control.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="evtArgs">Contains the event data.</param>
        private void CheckBoxChecked(object sender, System.Windows.RoutedEventArgs evtArgs)
        {
            // The channel Idx counts from one while the chart index counts from zero, so Idx 1
            // maps to index 0; Idx 0 would wrap to 255.
            byte bIdx = (byte)(((sender as CheckBox)!.DataContext as ViewModel.liveCh)!.Idx - 1);
            this.ChartSeriesAdd(bIdx);
        }

        /// <summary>
        /// Handles the unchecked event of the <see cref="CheckBox"/> control.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="evtArgs">Contains the event data.</param>
        private void CheckBoxUnchecked(object sender, System.Windows.RoutedEventArgs evtArgs)
        {
            byte bIdx = (byte)(((sender as CheckBox)!.DataContext as ViewModel.liveCh)!.Idx - 1);
            this.ChartSeriesRemove(bIdx);
        }

        /// <summary>
        /// Gets or sets a dictionary of the current chart series.
        /// </summary>
        private Dictionary<byte, LineSeries> SeriesShown { get; set; }
    }
}
