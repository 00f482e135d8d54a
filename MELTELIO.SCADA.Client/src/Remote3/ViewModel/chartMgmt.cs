/*
 * Configures Telerik chart series from mapping dictionaries and keeps their titles translatable.
 * SetMappingValues binds each series to an items source and colors it. It also gives each series a
 * vertical axis shared with every other series of the same category in that call, and each new
 * axis gets range bindings and a double-click range editor. The axes are remembered per mappings
 * dictionary in VertAxesCat, so SetTitles can later rebuild the legend titles of all Definition
 * sets and the titles of every axis registered so far.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ChartView;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Client.Remote3.Ui;
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public partial class chartMgmt
    {
        #region Constructors

        /// <summary>
        /// Starts with no vertical axes and empty mapping sets, so titles can be set (e.g. on a
        /// language switch) before any chart is shown.
        /// </summary>
        public chartMgmt()
        {
            VertAxesCat = new Dictionary<int, Dictionary<category, CartesianAxis>>();
            Definition = new definition();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Axis sets keyed by the hash of the mappings dictionary passed to SetMappingValues; each
        /// set maps a category to the one axis its series share.
        /// </summary>
        public Dictionary<int, Dictionary<category, CartesianAxis>> VertAxesCat { get; private set; }
        /// <summary>
        /// Holds the mapping dictionaries whose legend titles SetTitles rebuilds.
        /// </summary>
        public definition Definition { get; private set; }

        #endregion

        /// <summary>
        /// Every key of mappings must exist in DataIts, otherwise the indexer throws. Calling this
        /// again with the same dictionary instance replaces its axis set, so axes from the earlier
        /// call are no longer retitled.
        /// </summary>
        public void SetMappingValues(Dictionary<string, Mapping> mappings, string bindingPathItemsSource)
        {
            Dictionary<category, CartesianAxis> vertAxesCat = new Dictionary<category, CartesianAxis>();
            // Registered before the loop, so the set is stored even when mappings is empty.
            VertAxesCat[mappings.GetHashCode()] = vertAxesCat;
            int colorIndLast = 0;
            foreach (var mapping in mappings)
            {
                Dictionary<string, dataItem> dataIts = ((applicationRemote)Application.Current).DataApp.CfgScada.DataIts;
                // The binding has no explicit source, so the path resolves against the series'
                // DataContext and one path serves every series of the set.
                mapping.Value.objCartesianSeries.SetBinding(ChartSeries.ItemsSourceProperty, new Binding(bindingPathItemsSource));
                // An item's own color wins; items without one take the next palette entry.
                Color? color = dataIts[mapping.Key].objColor;
                if (color is null)
                {
                    color = dataApp.COLORS[colorIndLast];
                    // The palette index advances only for items without their own color and wraps
                    // around; with four palette entries, the fifth uncolored item reuses entry 0.
                    ++colorIndLast; colorIndLast %= dataApp.COLORS.Length;
                }
                // Only stroked categorical series and bar series get the color; other series types
                // keep their defaults.
                if (mapping.Value.objCartesianSeries is CategoricalStrokedSeries)
                {
                    (mapping.Value.objCartesianSeries as CategoricalStrokedSeries).StrokeThickness = 1;
                    (mapping.Value.objCartesianSeries as CategoricalStrokedSeries).Stroke = new SolidColorBrush((Color)color);
                }
                // Bars are colored through a fresh style whose setter paints the bar Border
                // background.
                if (mapping.Value.objCartesianSeries is BarSeries)
                {
                    (mapping.Value.objCartesianSeries as BarSeries).DefaultVisualStyle = new Style();
                    (mapping.Value.objCartesianSeries as BarSeries).DefaultVisualStyle.Setters.Add(new Setter(Border.BackgroundProperty, new SolidColorBrush((Color)color)));
                }
                category category = dataIts[mapping.Key].Category;
                CartesianAxis vertAxisCat = null;
                // The first series of a category creates its axis, and later series of the same
                // category in this call reuse it, so they share one scale.
                if (vertAxesCat.TryGetValue(category, out vertAxisCat))
                    mapping.Value.objCartesianSeries.VerticalAxis = vertAxisCat;
                else
                {
                    mapping.Value.objCartesianSeries.VerticalAxis = new LinearAxis();
                    // Every newly created axis opens the range editor on double click.
                    mapping.Value.objCartesianSeries.VerticalAxis.MouseDoubleClick += MouseDoubleClickLinearAxisExtension;
                    vertAxesCat[category] = mapping.Value.objCartesianSeries.VerticalAxis;
                    // Known category names bind to range properties by relative path, which
                    // resolve against whatever DataContext the axis inherits. The default case
                    // instead sets the axis DataContext to the category's own RangeCfg.
                    switch (category.Name)
                    {
                        case "Rotation speed":
                            mapping.Value.objCartesianSeries.VerticalAxis.SetBinding(LinearAxis.MinimumProperty, new Binding("RangeCfgRotSp.Minimum"));
                            mapping.Value.objCartesianSeries.VerticalAxis.SetBinding(LinearAxis.MaximumProperty, new Binding("RangeCfgRotSp.Maximum"));
                            mapping.Value.objCartesianSeries.VerticalAxis.SetBinding(LinearAxis.MajorStepProperty, new Binding("RangeCfgRotSp.Step"));
                            break;
                        case "Apparent power":
                        case "Power":
                        case "P":
                        case "S":
                            mapping.Value.objCartesianSeries.VerticalAxis.SetBinding(LinearAxis.MinimumProperty, new Binding("RangeCfgPowerAct.Minimum"));
                            mapping.Value.objCartesianSeries.VerticalAxis.SetBinding(LinearAxis.MaximumProperty, new Binding("RangeCfgPowerAct.Maximum"));
                            mapping.Value.objCartesianSeries.VerticalAxis.SetBinding(LinearAxis.MajorStepProperty, new Binding("RangeCfgPowerAct.Step"));
                            break;
                        case "Reactive power":
                        case "Q":
                            mapping.Value.objCartesianSeries.VerticalAxis.SetBinding(LinearAxis.MinimumProperty, new Binding("RangeCfgRePw.Minimum"));
                            mapping.Value.objCartesianSeries.VerticalAxis.SetBinding(LinearAxis.MaximumProperty, new Binding("RangeCfgRePw.Maximum"));
                            mapping.Value.objCartesianSeries.VerticalAxis.SetBinding(LinearAxis.MajorStepProperty, new Binding("RangeCfgRePw.Step"));
                            break;
                        default:
                            mapping.Value.objCartesianSeries.VerticalAxis.DataContext = category.RangeCfg;
                            mapping.Value.objCartesianSeries.VerticalAxis.SetBinding(LinearAxis.MinimumProperty, new Binding("Minimum"));
                            mapping.Value.objCartesianSeries.VerticalAxis.SetBinding(LinearAxis.MaximumProperty, new Binding("Maximum"));
                            mapping.Value.objCartesianSeries.VerticalAxis.SetBinding(LinearAxis.MajorStepProperty, new Binding("Step"));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Opens a confirm dialog on a copy of the axis's current Minimum, Maximum and MajorStep;
        /// the edits reach the axis only when the dialog result is true.
        /// </summary>
        private void MouseDoubleClickLinearAxisExtension(object sender, MouseButtonEventArgs evtArgs)
        {
            LinearAxis sndr = sender as LinearAxis;
            bool? isOk = false;
            Ui.RangeCfg rangeCfg = new Ui.RangeCfg();
            // Editing a copy leaves the axis unchanged if the dialog is cancelled.
            Data.RangeCfg objRg = new Data.RangeCfg() { Minimum = sndr.Minimum, Maximum = sndr.Maximum, Step = sndr.MajorStep };
            rangeCfg.DataContext = objRg;
            RadWindow.Confirm(new DialogParameters()
            {
                Owner = Application.Current.MainWindow,
                Header = ((applicationRemote)Application.Current).DataApp.GetTransl("Edit axis"),
                Content = rangeCfg,
                Closed = (snd, evt) => { isOk = evt.DialogResult; }
            });
            // isOk is set only by the Closed callback, so the values are applied only when that
            // callback has reported true by the time Confirm returns.
            if (isOk != null && isOk == true)
            {
                sndr.Minimum = objRg.Minimum;
                sndr.Maximum = objRg.Maximum;
                sndr.MajorStep = objRg.Step;
            }
        }

        /// <summary>
        /// Retitles each series' legend with the text the DataItTxtConv resource produces for its
        /// data item. A null result leaves the legend unchanged, and only stroked categorical
        /// series and bar series are touched.
        /// </summary>
        public void SetTitleLegend(Dictionary<string, Mapping> mappings)
        {
            foreach (var mapping in mappings)
            {
                // Requires the DataItTxtConv application resource and a DataIts entry for every
                // key.
                object title = (Application.Current.Resources["DataItTxtConv"] as dataItTxtConv).Convert(((applicationRemote)Application.Current).DataApp.CfgScada.DataIts[mapping.Key], null, null, null);
                if (title != null)
                {
                    if (mapping.Value.objCartesianSeries is CategoricalStrokedSeries)
                        (mapping.Value.objCartesianSeries as CategoricalStrokedSeries).LegendSettings = new SeriesLegendSettings() { Title = title.ToString() };
                    if (mapping.Value.objCartesianSeries is BarSeries)
                        (mapping.Value.objCartesianSeries as BarSeries).LegendSettings = new SeriesLegendSettings() { Title = title.ToString() };
                }
            }
        }

        /// <summary>
        /// Builds each axis title as the translated category name, followed by the unit span when
        /// the category has a unit. Categories with a null name keep their current title.
        /// </summary>
        public void SetTitleAxis(Dictionary<category, CartesianAxis> vertAxesCat)
        {
            foreach (var vertAxisCat in vertAxesCat)
            {
                if (vertAxisCat.Key.Name != null)
                {
                    dataApp dataApp = ((applicationRemote)Application.Current).DataApp;
                    Span spanTitle = new Span();
                    spanTitle.Inlines.Add(dataApp.GetTransl(vertAxisCat.Key.Name));
                    if (vertAxisCat.Key.Unit != null)
                        spanTitle.Inlines.Add(dataApp.GetSpanUnit(vertAxisCat.Key.Unit));

                    // A new Span on each call lets a language switch replace the old title; the
                    // DataTemplateTitle resource renders it.
                    vertAxisCat.Value.Title = spanTitle;
                    vertAxisCat.Value.TitleTemplate = Application.Current.Resources["DataTemplateTitle"] as DataTemplate;
                }
            }
        }

        /// <summary>
        /// Refreshes every text that depends on translation: first the legends of all Definition
        /// sets, then the titles of every axis set registered by SetMappingValues.
        /// </summary>
        public void SetTitles()
        {
            SetTitleLegend(Definition.MappingsRtuCtrlIf);
            SetTitleLegend(Definition.MappingsPlWec);
            SetTitleLegend(Definition.MappingsPlMedVolAcqBusIts);
            SetTitleLegend(Definition.MappingsPlPhotoVolAcqBusIts);
            SetTitleLegend(Definition.MappingsPlHydroElBusIts);
            SetTitleLegend(Definition.MappingsPlCSBCSa);
            SetTitleLegend(Definition.MappingsPlFCtrlBusIts);
            SetTitleLegend(Definition.MappingsPlSubStat1BusIts);
            SetTitleLegend(Definition.MappingsPlSubStat2BusIts);
            SetTitleLegend(Definition.MappingsPlFcuBusIts);
            SetTitleLegend(Definition.MappingsPlRtuBusIts);
            SetTitleLegend(Definition.MappingsPlFcuE2Ctrl);
            SetTitleLegend(Definition.MappingsPlFcuE2Meas1);
            SetTitleLegend(Definition.MappingsPlFcuE2Meas2);
            SetTitleLegend(Definition.MappingsFcuE3);
            SetTitleLegend(Definition.MappingsPlMeteoBusIts);
            SetTitleLegend(Definition.MappingsPlReportHist);

            // Covers the axes from every SetMappingValues call still registered, including sets
            // not held in Definition.
            foreach (var vertAxesCat in this.VertAxesCat.Values)
                SetTitleAxis(vertAxesCat);

        }

        #region Type

        /// <summary>
        /// Only MappingsPlReportHist can be replaced after construction, and only it raises a
        /// change notification. The other sets are created once here and can change only through
        /// their contents.
        /// </summary>
        public class definition : Notify
        {
            public definition()
            {
                MappingsRtuCtrlIf = new Dictionary<string, Mapping>();
                MappingsPlWec = new Dictionary<string, Mapping>();
                MappingsPlMedVolAcqBusIts = new Dictionary<string, Mapping>();
                MappingsPlPhotoVolAcqBusIts = new Dictionary<string, Mapping>();
                MappingsPlHydroElBusIts = new Dictionary<string, Mapping>();
                MappingsPlCSBCSa = new Dictionary<string, Mapping>();
                MappingsPlFCtrlBusIts = new Dictionary<string, Mapping>();
                MappingsPlSubStat1BusIts = new Dictionary<string, Mapping>();
                MappingsPlSubStat2BusIts = new Dictionary<string, Mapping>();
                MappingsPlFcuBusIts = new Dictionary<string, Mapping>();
                MappingsPlRtuBusIts = new Dictionary<string, Mapping>();
                MappingsPlFcuE2Ctrl = new Dictionary<string, Mapping>();
                MappingsPlFcuE2Meas1 = new Dictionary<string, Mapping>();
                MappingsPlFcuE2Meas2 = new Dictionary<string, Mapping>();
                MappingsFcuE3 = new Dictionary<string, Mapping>();
                MappingsPlMeteoBusIts = new Dictionary<string, Mapping>();
                MappingsPlReportHist = new Dictionary<string, Mapping>();
            }
            public Dictionary<string, Mapping> MappingsRtuCtrlIf { get; private set; }
            public Dictionary<string, Mapping> MappingsPlWec { get; private set; }
            public Dictionary<string, Mapping> MappingsPlMedVolAcqBusIts { get; private set; }
            public Dictionary<string, Mapping> MappingsPlPhotoVolAcqBusIts { get; private set; }
            public Dictionary<string, Mapping> MappingsPlHydroElBusIts { get; private set; }
            public Dictionary<string, Mapping> MappingsPlCSBCSa { get; private set; }
            public Dictionary<string, Mapping> MappingsPlFCtrlBusIts { get; private set; }
            public Dictionary<string, Mapping> MappingsPlSubStat1BusIts { get; private set; }
            public Dictionary<string, Mapping> MappingsPlSubStat2BusIts { get; private set; }
            public Dictionary<string, Mapping> MappingsPlFcuBusIts { get; private set; }
            public Dictionary<string, Mapping> MappingsPlRtuBusIts { get; private set; }
            public Dictionary<string, Mapping> MappingsPlFcuE2Ctrl { get; private set; }
            public Dictionary<string, Mapping> MappingsPlFcuE2Meas1 { get; private set; }
            public Dictionary<string, Mapping> MappingsPlFcuE2Meas2 { get; private set; }
            public Dictionary<string, Mapping> MappingsFcuE3 { get; private set; }
            public Dictionary<string, Mapping> MappingsPlMeteoBusIts { get; private set; }
            private Dictionary<string, Mapping> mappingsPlReportHist;
            public Dictionary<string, Mapping> MappingsPlReportHist
            {
                get { return mappingsPlReportHist; }
                // Raising the notification lets bindings to this property pick up a replaced
                // dictionary.
                set { mappingsPlReportHist = value; OnPropertyChanged(nameof(MappingsPlReportHist)); }
            }

        }

        #endregion

    }
}
