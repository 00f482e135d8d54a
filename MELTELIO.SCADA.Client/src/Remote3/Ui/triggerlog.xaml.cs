/*
 * Shows one trigger log event as a grid with a column per channel and a scatter-line chart with a
 * series per shown channel, both fed from the application's trigger log data. Each column header
 * holds a button that toggles that channel's series through CmdSetSeries, and a check box bound to
 * the channel's IndicatorsIsSigned entry that runs CmdCalcValueChannel. The selected chart
 * configuration records which series are shown, their colours and vertical axes, and whether X is
 * index or time, and SetChartCfgTrigLog rebuilds the chart from it. Reading a new event rebuilds
 * columns and series, while a new configuration selection rebuilds only the series. objSeriesShown
 * maps each added channel index to its series so it can be removed again.
 */
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Util;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ChartView;
using Telerik.Windows.Controls.GridView;
using chartCfgTrigLog = MELTELIO.SCADA.Client.Remote3.ViewModel.chartCfgTrigLog;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class triggerLog : Grid
    {
        /// <summary>
        /// Toggles a channel's series in the chart: header buttons pass the channel index as a
        /// byte, and the command can run only while a chart configuration is selected.
        /// </summary>
        private RelayCommand CmdSetSeries { get; set; }
        /// <summary>
        /// Switches the X axis between sample index and time: it takes "Index" or "Time" and, like
        /// CmdSetSeries, is enabled only while a chart configuration is selected.
        /// </summary>
        public RelayCommand CmdSetXValue { get; private set; }

        public triggerLog()
        {
            CmdSetSeries = new RelayCommand(param => SetSeries(param), param => (System.Windows.Application.Current as applicationRemote).DataApp.MgmtCfgTriggerLog.ChartCfgTrigLogSel != null);
            CmdSetXValue = new RelayCommand(param => SetXValue(param), param => (System.Windows.Application.Current as applicationRemote).DataApp.MgmtCfgTriggerLog.ChartCfgTrigLogSel != null);
            // Holds the header texts of the channel columns, filled by SetColumnsChannels in
            // channel order. It is created before InitializeComponent, so the resource already
            // exists while the markup is built.
            Resources["DescsChannels"] = new List<string>();
            // Keyed by channel index; holds the series added through ChartSeriesAdd so
            // ChartSeriesRemove can find them again.
            objSeriesShown = new Dictionary<byte, ScatterLineSeries>();

            InitializeComponent();
            this.Loaded    += TriggerLogLoaded;
            this.Unloaded  += TriggerLogUnloaded;
            (System.Windows.Application.Current as applicationRemote).DataApp.MgmtTriggerLog.PropertyChanged += MgmtTriggerLogPropertyChanged;
            // Lists the chart configurations alphabetically by Name. The sort applies to the items
            // view, so the order of objChartCfgsTrigLog itself stays unchanged.
            ComboBoxCfgs.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        private void SetSeries(object param)
        {
            // CommandParameter must be a boxed byte, as SetColumnsChannels sets it; any other
            // boxed type fails this unboxing cast.
            byte           bIdx       = (byte)param;
            chartCfgTrigLog objChartCfgTrigLog = (System.Windows.Application.Current as applicationRemote).DataApp.MgmtCfgTriggerLog.ChartCfgTrigLogSel;

            // The configuration's IsShown flag decides which way the toggle goes, and it is
            // updated only after the chart, which keeps it in step with objSeriesShown.
            if (objChartCfgTrigLog.objSeries[bIdx].IsShown)
            {
                ChartSeriesRemove(bIdx);
                objChartCfgTrigLog.objSeries[bIdx].IsShown = false;
            }
            else
            {
                ChartSeriesAdd(bIdx, objChartCfgTrigLog.IsIdx);
                objChartCfgTrigLog.objSeries[bIdx].IsShown = true;
            }
        }

        private Dictionary<byte,ScatterLineSeries> objSeriesShown { get; set; }

        private void SetXValue(object param)
        {
                chartCfgTrigLog objChartCfgTrigLog = (System.Windows.Application.Current as applicationRemote).DataApp.MgmtCfgTriggerLog.ChartCfgTrigLogSel;

                // Any value other than "Index" or "Time" is ignored, and so is a request for the
                // mode that is already set.
                switch (param.ToString())
                {
                    case "Index":
                        if (!objChartCfgTrigLog.IsIdx)
                        {
                            objChartCfgTrigLog.IsIdx = true;
                            // Series already in the chart get a new X binding in place rather than
                            // being rebuilt; series added later take the mode from IsIdx in
                            // ChartSeriesAdd.
                            foreach (CartesianSeries objSeries in CartesianChart.Series)
                            {
                                (objSeries as ScatterLineSeries).XValueBinding = new GenericDataPointBinding<triggerLogSample, double> { ValueSelector = smpl => smpl.Sample.sIdx };
                            }
                            (System.Windows.Application.Current as applicationRemote).DataApp.MgmtTriggerLog.UpdateAxisX();
                        }
                        break;

                    case "Time":
                        if (objChartCfgTrigLog.IsIdx)
                        {
                            objChartCfgTrigLog.IsIdx = false;
                            foreach (CartesianSeries objSeries in CartesianChart.Series)
                            {
                                (objSeries as ScatterLineSeries).XValueBinding = new GenericDataPointBinding<triggerLogSample, double> { ValueSelector = smpl => smpl.Time };
                            }
                            (System.Windows.Application.Current as applicationRemote).DataApp.MgmtTriggerLog.UpdateAxisX();
                        }
                        break;

                    default:
                        break;
                }
        }

        /// <summary>
        /// Maps a column position to its channel configuration: the event's ChannelKeys list gives
        /// the channel key at position bIdx, and that key is looked up in ChannelMgmt. Returns null
        /// when there is no channel management or the key has no configuration; bIdx must be below
        /// the length of ChannelKeys.
        /// </summary>
        private channelCfg GetChannelCfg(byte bIdx)
        {
            channelCfg objChannelCfg = null;
            dataApp    objDataApp    = (System.Windows.Application.Current as applicationRemote).DataApp;
            List<ushort> objChannelKeys = objDataApp.MgmtTriggerLog.TrigLogEvt.ChannelKeys;

            if (objDataApp.ChannelMgmt != null && objDataApp.ChannelMgmt.ChannelCfgs.ContainsKey(objChannelKeys[bIdx]))
            {
                objChannelCfg = objDataApp.ChannelMgmt.ChannelCfgs[objChannelKeys[bIdx]];
            }

            return (objChannelCfg);
        }

        /// <summary>
        /// Builds the channel label: the channel name, with " [unit]" added when oIsUnit is set and
        /// the unit is neither empty nor "-". A channel without a configuration is labelled with
        /// its key number. For example, a channel named Pressure with unit bar gives "Pressure
        /// [bar]" with units and "Pressure" without.
        /// </summary>
        private string GetDescription(byte bIdx, bool oIsUnit)
        {
            string      strRet        = null;
            channelCfg  objChannelCfg = GetChannelCfg(bIdx);

            if (objChannelCfg != null)
            {
                // Concatenating onto a null string treats it as empty, so strRet starts as the
                // name.
                strRet += objChannelCfg.Name;

                if (oIsUnit && !string.IsNullOrEmpty(objChannelCfg.Unit) && objChannelCfg.Unit != "-")
                {
                    strRet += " [" + objChannelCfg.Unit + "]";
                }
            }
            else
            {
                strRet += (System.Windows.Application.Current as applicationRemote).DataApp.MgmtTriggerLog.TrigLogEvt.ChannelKeys[bIdx].ToString();
            }

            return (strRet);
        }

        /// <summary>
        /// Creates one scatter-line series for channel bIdx and registers it both in the chart and
        /// in objSeriesShown. Y comes from the sample's calculated value at bIdx, and X comes from
        /// time or index according to oIsIdx. Colour, legend title and vertical axis are bound to
        /// the channel's entry in the selected configuration, so changing that entry updates the
        /// series without rebuilding it.
        /// </summary>
        private void ChartSeriesAdd(byte bIdx, bool oIsIdx)
        {
            // The legend title is bound to the channel's vertical axis index, with the channel
            // label and unit passed to the converter as its parameter, so the title follows
            // changes of the axis.
            Binding                      objBinding         = new Binding("MgmtCfgTriggerLog.ChartCfgTrigLogSel.objSeries[" + bIdx.ToString() + "].IdxVerticalAxis") { Converter = (System.Windows.Application.Current.Resources["ConvTitleLegend"] as ConvTitleLegend), ConverterParameter = GetDescription(bIdx, true) };
            SeriesLegendSettings         objLegendChart     = new SeriesLegendSettings();
            ScatterLineSeries            objScatterLineSeries = new ScatterLineSeries();

            BindingOperations.SetBinding(objLegendChart, SeriesLegendSettings.TitleProperty, objBinding);
            // The lambda captures bIdx, so each series keeps reading its own channel's calculated
            // value.
            objScatterLineSeries.YValueBinding   = new GenericDataPointBinding<triggerLogSample, double> { ValueSelector = smpl => smpl.ValuesChannelCalc[bIdx].Value };
            objScatterLineSeries.XValueBinding   = (!oIsIdx) ? new GenericDataPointBinding<triggerLogSample, double> { ValueSelector = smpl => smpl.Time } : new GenericDataPointBinding<triggerLogSample, double> { ValueSelector = smpl => smpl.Idx };
            objScatterLineSeries.LegendSettings  = objLegendChart;
            objScatterLineSeries.StrokeThickness = 1;
            // These bindings have no Source, so they resolve against the DataContext the series
            // inherits, which must expose MgmtTriggerLog and MgmtCfgTriggerLog.
            objScatterLineSeries.SetBinding(ScatterLineSeries.ItemsSourceProperty, new Binding("MgmtTriggerLog.TriggerLogSamples"));
            objScatterLineSeries.SetBinding(ScatterLineSeries.StrokeProperty, new Binding("MgmtCfgTriggerLog.ChartCfgTrigLogSel.objSeries[" + bIdx.ToString() + "].Color") { Converter = (System.Windows.Application.Current.Resources["SolidColorBrushConv"] as solidColorBrushConv) });
            // The three vertical axes from this control's resources go to the converter, which
            // turns IdxVerticalAxis into one of them.
            object[] stryAxesVertical = new object[] { Resources["VerticalAxis0"], Resources["VerticalAxis1"], Resources["VerticalAxis2"] };
            objScatterLineSeries.SetBinding(CartesianSeries.VerticalAxisProperty, new Binding("MgmtCfgTriggerLog.ChartCfgTrigLogSel.objSeries[" + bIdx.ToString() + "].IdxVerticalAxis") { Converter = (System.Windows.Application.Current.Resources["VerticalAxisConv"] as verticalAxisConv), ConverterParameter = stryAxesVertical });

            CartesianChart.Series.Add(objScatterLineSeries);
            // Assigning through the indexer replaces an existing entry for bIdx instead of
            // throwing.
            objSeriesShown[bIdx] = objScatterLineSeries;
        }

        /// <summary>
        /// Requires bIdx to be in objSeriesShown, because the dictionary indexer throws
        /// KeyNotFoundException otherwise.
        /// </summary>
        private void ChartSeriesRemove(byte bIdx)
        {
            CartesianChart.Series.Remove(objSeriesShown[bIdx]);
            objSeriesShown.Remove(bIdx);
        }

        /// <summary>
        /// Rebuilds the chart from the selected configuration: all series are dropped, one is added
        /// for each of the event's channels marked IsShown, and the X axis is refreshed. With no
        /// selection the chart is left empty. objSeries needs at least bChannelCnt entries.
        /// </summary>
        private void SetChartCfgTrigLog()
        {
            // Both are cleared together so objSeriesShown never points at a series that is no
            // longer in the chart.
            CartesianChart.Series.Clear();
            objSeriesShown.Clear();

            chartCfgTrigLog objChartCfgTrigLog = (System.Windows.Application.Current as applicationRemote).DataApp.MgmtCfgTriggerLog.ChartCfgTrigLogSel;

            if (objChartCfgTrigLog != null)
            {
                for (byte bIdx = 0; bIdx < (System.Windows.Application.Current as applicationRemote).DataApp.MgmtTriggerLog.TrigLogEvt.bChannelCnt; bIdx++)
                {
                    if (objChartCfgTrigLog.objSeries[bIdx].IsShown)
                    {
                        ChartSeriesAdd(bIdx, objChartCfgTrigLog.IsIdx);
                    }
                }

                (System.Windows.Application.Current as applicationRemote).DataApp.MgmtTriggerLog.UpdateAxisX();
            }
        }

        /// <summary>
        /// One column per channel of the shown trigger log event, behind the fixed columns.
        /// </summary>
        private void SetColumnsChannels()
        {
            applicationRemote objApp = System.Windows.Application.Current as applicationRemote;

            (Resources["DescsChannels"] as List<string>).Clear();

            // The first two columns are the fixed ones from the markup; only the channel columns
            // after them are rebuilt.
            while (GdVw.Columns.Count > 2)
            {
                GdVw.Columns.RemoveAt(2);
            }

            for (byte bIdx = 0; bIdx < objApp.DataApp.MgmtTriggerLog.TrigLogEvt.bChannelCnt; bIdx++)
            {
                int?          oValueFractionalDigits = null;
                channelCfg    objChannelCfg      = GetChannelCfg(bIdx);

                if (objChannelCfg != null)
                {
                    // The number of decimals shown follows the channel's scale as written in the
                    // current culture. A scale of 0.01 becomes "0.01", splits into "0" and "01",
                    // and gives two digits, so the format is {0:N2}. A scale without a decimal
                    // separator leaves the format unset.
                    string[] stryScaleParts = objChannelCfg.Scale.ToString().Split(new string[] { CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator }, System.StringSplitOptions.None);

                    if (stryScaleParts.Length == 2)
                    {
                        oValueFractionalDigits = stryScaleParts[1].Length;
                    }
                }

                string      strHeader     = GetDescription(bIdx, false);
                // The header button toggles this channel's series through CmdSetSeries, passing
                // the index as a byte, and its text colour follows the series' BrushForeground.
                Button      objButton     = new Button() { Command = CmdSetSeries, CommandParameter = bIdx, Content = strHeader, Template = System.Windows.Application.Current.Resources["ColumnHeader"] as ControlTemplate };

                objButton.SetBinding(Control.ForegroundProperty, new Binding(string.Format("DataApp.MgmtCfgTriggerLog.ChartCfgTrigLogSel.objSeries[{0}].BrushForeground", bIdx)) { Source = System.Windows.Application.Current });

                CheckBox      objCheckBox   = new CheckBox() { Command = objApp.DataApp.MgmtTriggerLog.CmdCalcValueChannel, CommandParameter = bIdx };

                objCheckBox.SetBinding(ToggleButton.IsCheckedProperty, new Binding(string.Format("DataApp.MgmtTriggerLog.IndicatorsIsSigned[{0}]", bIdx)) { Source = System.Windows.Application.Current });

                WrapPanel     objWrapPanel  = new WrapPanel();

                objWrapPanel.Children.Add(objButton);
                objWrapPanel.Children.Add(objCheckBox);
                // Tag keeps the plain header text, because the header itself is a panel rather
                // than text.
                objWrapPanel.Tag = strHeader;


                // Each cell shows the calculated value of channel bIdx from its row's sample.
                GridViewDataColumn objGdVwDatCol = new GridViewDataColumn
                {
                    Header        = objWrapPanel,
                    DataMemberBinding = new Binding("ValuesChannelCalc[" + bIdx.ToString() + "].Value")
                    {
                        StringFormat = (oValueFractionalDigits != null) ? "{0:N" + oValueFractionalDigits + "}" : null
                    },
                    TextAlignment = TextAlignment.Right,
                };

                (Resources["DescsChannels"] as List<string>).Add(strHeader);

                // Each column gets its own style based on the shared header style, because the
                // background binding differs per channel.
                objGdVwDatCol.HeaderCellStyle = new Style()
                {
                    BasedOn    = System.Windows.Application.Current.Resources["BaseGridViewHeaderCell"] as Style,
                    TargetType = typeof(GridViewHeaderCell),
                };

                objGdVwDatCol.HeaderCellStyle.Setters.Add(new Setter(Control.BackgroundProperty, new Binding(string.Format("DataApp.MgmtCfgTriggerLog.ChartCfgTrigLogSel.objSeries[{0}].ColorBackground", bIdx)) { Source = System.Windows.Application.Current, Converter = (System.Windows.Application.Current.Resources["SolidColorBrushConv"] as solidColorBrushConv) }));
                GdVw.Columns.Add(objGdVwDatCol);
            }
        }

        /// <summary>
        /// The read of another trigger log event brings other channels: columns and series follow.
        /// </summary>
        private void MgmtTriggerLogPropertyChanged(object sender, PropertyChangedEventArgs propChgdEvtArgs)
        {
            // Only a change of the shown event matters here: the event's channel count and keys
            // drive the loops for both the columns and the series.
            if (propChgdEvtArgs.PropertyName == nameof(mgmtTriggerLog.TrigLogEvt))
            {
                SetColumnsChannels();
                SetChartCfgTrigLog();
            }
        }

        /// <summary>
        /// Builds the columns, then loads the chart configurations and reselects one by position.
        /// The position of the current selection is taken before CmdLoad, which may replace the
        /// list, and defaults to 0. For example, a selection at position 3 is not restored after a
        /// load that leaves two configurations.
        /// </summary>
        private void TriggerLogLoaded(object sender, RoutedEventArgs objRoutedEvtArgs)
        {
            applicationRemote objApp = System.Windows.Application.Current as applicationRemote;

            SetColumnsChannels();

            int iComboBoxSelIdx = 0;

            if (objApp.DataApp.MgmtCfgTriggerLog.ChartCfgTrigLogSel != null)
            {
                iComboBoxSelIdx = objApp.DataApp.MgmtCfgTriggerLog.objChartCfgsTrigLog.IndexOf(objApp.DataApp.MgmtCfgTriggerLog.ChartCfgTrigLogSel);
            }

            if (objApp.DataApp.MgmtCfgTriggerLog.CmdLoad.CanExecute(null))
            {
                objApp.DataApp.MgmtCfgTriggerLog.CmdLoad.Execute(null);
            }

            // At least one configuration is kept so there is always something to select; a new one
            // wraps a default Data.chartCfgTrigLog.
            if (objApp.DataApp.MgmtCfgTriggerLog.objChartCfgsTrigLog.Count == 0)
            {
                objApp.DataApp.MgmtCfgTriggerLog.objChartCfgsTrigLog.Add(new chartCfgTrigLog(new Data.chartCfgTrigLog()));
            }

            if (iComboBoxSelIdx < objApp.DataApp.MgmtCfgTriggerLog.objChartCfgsTrigLog.Count)
            {
                objApp.DataApp.MgmtCfgTriggerLog.ChartCfgTrigLogSel = objApp.DataApp.MgmtCfgTriggerLog.objChartCfgsTrigLog[iComboBoxSelIdx];
            }
        }

        /// <summary>
        /// When the configurations have unsaved changes, asks whether to save them: Yes runs
        /// CmdSave and No runs an empty RelayCommand.
        /// </summary>
        private void TriggerLogUnloaded(object sender, RoutedEventArgs routedEvtArgs)
        {
            dataApp objDataApp = (System.Windows.Application.Current as applicationRemote).DataApp;

            if (objDataApp.MgmtCfgTriggerLog.IsChanged)
            {
                objDataApp.Dialog.Show(objDataApp.GetTransl("Information"), objDataApp.MgmtCfgTriggerLog.CmdSave, new RelayCommand(), objDataApp.GetTransl("Yes"), objDataApp.GetTransl("No"), objDataApp.GetTransl("Do you want to save the changed configurations ?"), null);
            }
        }

        /// <summary>
        /// Selection changes that arrive while DataContext is null are ignored. Otherwise the chart
        /// is rebuilt for the new selection, and the columns stay as they are.
        /// </summary>
        private void ComboBoxSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs objSelChgdEvtArgs)
        {
            if (DataContext != null)
            {
                SetChartCfgTrigLog();
            }
        }

        /// <summary>
        /// Prints a snapshot of this control in landscape: the control is rendered to a bitmap at
        /// its current size and 96 DPI, placed in a grid with a 20-unit margin, laid out within the
        /// printable area, and printed under a translated title.
        /// </summary>
        private void ButtonPrintClick(object sender, RoutedEventArgs objRoutedEvtArgs)
        {
            PrintDialog objPrintDialog = new PrintDialog();

            objPrintDialog.PrintTicket.PageOrientation = PageOrientation.Landscape;

            if (objPrintDialog.ShowDialog() == true)
            {
                RenderTargetBitmap     objBmpTrg = new RenderTargetBitmap((int)this.ActualWidth, (int)this.ActualHeight, 96, 96, PixelFormats.Default);

                objBmpTrg.Render(this);

                Image                  objImg            = new Image { Source = objBmpTrg };
                Grid                   objElmReportToPrt = new Grid { Margin = new Thickness(20) };

                objElmReportToPrt.Children.Add(objImg);
                // Measure and Arrange are needed because the grid is never shown in a window, so
                // it has no layout of its own before printing.
                objElmReportToPrt.Measure(new Size(objPrintDialog.PrintableAreaWidth, objPrintDialog.PrintableAreaHeight));
                objElmReportToPrt.Arrange(new Rect(new Point(0, 0), objElmReportToPrt.DesiredSize));
                objPrintDialog.PrintVisual(objElmReportToPrt, (System.Windows.Application.Current as applicationRemote).DataApp.GetTransl("Trigger log event"));
            }
        }
    }
}
