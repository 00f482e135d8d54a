/*
 * Builds the columns of a Telerik grid of data-log rows from a report configuration. SetCfgReport
 * keeps the tagged columns, then adds one bound column for each shown data item of each category,
 * plus extra columns for energy differences, total operating hours, nacelle position and wind
 * direction averages. Item columns bind through sPathDataLog into an indexed sample list, so that
 * prefix must be set before SetCfgReport runs. AddColumn gathers columns by category, and a last
 * pass puts the translated category name before each header and the unit after it.
 */
using MELTELIO.SCADA.Client.Remote3.Data;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public partial class gridViewDataLogs : SCADA.Client.Remote3.Ui.GridView
    {
        public gridViewDataLogs()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prefix put straight before "dataLogSamples[...]" in every sample binding, so a non-empty
        /// value needs its own trailing separator, e.g. "X." gives "X.dataLogSamples[3].Value". It
        /// is read only while SetCfgReport builds columns; changing it later does not rebind them.
        /// </summary>
        public string sPathDataLog
        { get; set; }

        /// <summary>
        /// Rebuilds the column set from scratch on each call; with a null cfgReport only the tagged
        /// columns remain.
        /// </summary>
        public void SetCfgReport(cfgReport cfgReport)
        {
            ColumnGroups.Clear();

            List<GridViewDataColumn> listAddititional = new List<GridViewDataColumn>();

            // Columns carrying a Tag survive the rebuild and are re-added first, so every
            // generated column comes after them.
            foreach (GridViewDataColumn col in Columns)
            {
                if (col.Tag != null)
                {
                    listAddititional.Add(col);
                }
            }

            Columns.Clear();

            Columns.AddRange(listAddititional);

            if (cfgReport != null)
            {
                dataApp dataApp = (Application.Current as applicationRemote).DataApp;
                Dictionary<category, List<GridViewDataColumn>> dictCategory2Columns = new Dictionary<category, List<GridViewDataColumn>>();

                // Counts every data item name over all categories in report order, hidden ones
                // included, so it matches that item's position in dataLogSamples. Example: names A
                // (hidden), B, C bind B to index 1 and C to index 2.
                int idxDataConfig = 0;

                foreach(KeyValuePair<category, List<string>> datPair in cfgReport.DatPairNames)
                {
                    foreach(string sDatName in datPair.Value)
                    {
                        dataItem dataItem = dataApp.CfgScada.DataIts[sDatName];

                        // A hidden item gets no column but still advances the index, otherwise
                        // every later column would bind to the wrong sample.
                        if (dataItem.IsNotShown)
                        {
                            idxDataConfig++;
                            continue;
                        }

                        // The cell tooltip shows the timestamp of the same sample the column
                        // displays.
                        FrameworkElementFactory stackPanelToolTip = new FrameworkElementFactory(typeof(System.Windows.Controls.TextBlock));
                        stackPanelToolTip.SetBinding(System.Windows.Controls.TextBlock.TextProperty, new Binding($"{sPathDataLog}dataLogSamples[{idxDataConfig}].DateTime"));

                        DataTemplate dataTemplateTooltip = new DataTemplate();
                        dataTemplateTooltip.VisualTree = stackPanelToolTip;
                        // Sealing makes the template read-only before it is handed to the column.
                        dataTemplateTooltip.Seal();

                        GridViewDataColumn gridViewDataColumn = new GridViewDataColumn()
                        {
                            TextAlignment = System.Windows.TextAlignment.Right,
                            ToolTipTemplate = dataTemplateTooltip,
                            IsSortable = true,

                            DataMemberBinding = new Binding($"{sPathDataLog}dataLogSamples[{idxDataConfig}].Value"),
                            DataFormatString = dataItem.Category.Format
                        };

                        // Operating-hour and time-in-seconds values are shown as time spans; the
                        // converter parameter below tells it whether the raw value is in hours or
                        // seconds.
                        if (dataItem.Category == dataApp.CfgScada.CatOpHour || dataItem.Category == dataApp.CfgScada.CatTimeSecond)
                            gridViewDataColumn.DataMemberBinding.Converter = Application.Current.Resources["ConverterTxtTimeSpan"] as ConverterTxtTimeSpan;
                        if (dataItem.Category == dataApp.CfgScada.CatTimeSecond)
                            gridViewDataColumn.DataMemberBinding.ConverterParameter = Commons.Enum.Interval.Second;
                        if (dataItem.Category == dataApp.CfgScada.CatOpHour)
                            gridViewDataColumn.DataMemberBinding.ConverterParameter = Commons.Enum.Interval.Hour;

                        // A null short text still yields an empty Span, because the category pass
                        // at the end casts every grouped header to Span.
                        string txtDataItShort = dataApp.GetTxtDataItShort(dataItem);

                        System.Windows.Documents.Span txtHeader = txtDataItShort == null ? new System.Windows.Documents.Span() : BuildSpan(txtDataItShort);

                        // When the signal has a legacy name, it appears as the header tooltip.
                        if (dataApp.CfgScada.LegacyMappingSignals.TryGetValue(sDatName, out string legacyTagName))
                        {
                            txtHeader.ToolTip = legacyTagName;
                        }

                        gridViewDataColumn.Header = txtHeader;

                        Columns.Add(gridViewDataColumn);

                        // Grouped by category so the final pass can add that category's name and
                        // unit to this header.
                        AddColumn(dictCategory2Columns, dataItem.Category, gridViewDataColumn);

                        // Footer aggregates use the same source path as the column binding, so
                        // they total exactly the displayed samples.
                        if (ShowColumnFooters)
                        {
                            if (dataItem.eAggregate.HasValue)
                            {
                                string sSourceField = $"{sPathDataLog}dataLogSamples[{idxDataConfig}].Value";
                                // Turns the category format into a composite format, e.g. "N1"
                                // becomes "{0:N1}"; stays null when the category has no format.
                                string txtResultFormat = dataItem.Category.Format == null ? null : $"{{0:{dataItem.Category.Format}}}";
                                switch (dataItem.eAggregate.Value)
                                {
                                    case dataItem.aggregate.Min:
                                        gridViewDataColumn.AggregateFunctions.Add(new MinFunction() { SourceField = sSourceField, ResultFormatString = txtResultFormat });
                                        break;
                                    case dataItem.aggregate.Max:
                                        gridViewDataColumn.AggregateFunctions.Add(new MaxFunction() { SourceField = sSourceField, ResultFormatString = txtResultFormat });
                                        break;
                                    case dataItem.aggregate.Average:
                                        gridViewDataColumn.AggregateFunctions.Add(new AverageFunction() { SourceField = sSourceField, ResultFormatString = txtResultFormat });
                                        break;
                                    // Absolute totals the column: operating hours use
                                    // sumHourFunction without a result format, all other
                                    // categories a plain SumFunction.
                                    case dataItem.aggregate.Absolute:
                                        if (dataItem.Category == dataApp.CfgScada.CatOpHour)
                                            gridViewDataColumn.AggregateFunctions.Add(new sumHourFunction() { SourceField = sSourceField });
                                        else
                                            gridViewDataColumn.AggregateFunctions.Add(new SumFunction() { SourceField = sSourceField, ResultFormatString = txtResultFormat });
                                        break;
                                }
                            }
                        }

                        // Advanced only after a shown item's column is complete; hidden items
                        // advance it at the skip above.
                        idxDataConfig++;
                    }

                    // After the items of the active-power energy category, the difference columns
                    // are appended to that same category group. Only whether the indexes are set
                    // matters here; the columns bind directly to dEnergyDiffProd and
                    // dEnergyDiffCons on the row, without the sPathDataLog prefix.
                    if (datPair.Key == dataApp.CfgScada.CatEnergyActPower)
                    {
                        if (cfgReport.IdxEnergyProdAbs.HasValue)
                        {
                            GridViewDataColumn gridViewDataColumn = new GridViewDataColumn()
                            {
                                TextAlignment = System.Windows.TextAlignment.Right,
                                IsSortable = true,

                                DataMemberBinding = new Binding("dEnergyDiffProd"),
                                DataFormatString = dataApp.CfgScada.CatEnergyActPower.Format,
                                Header = BuildSpan((Application.Current as applicationRemote).DataApp.GetTransl("prod. diff.")),
                            };

                            Columns.Add(gridViewDataColumn);

                            AddColumn(dictCategory2Columns, dataApp.CfgScada.CatEnergyActPower, gridViewDataColumn);
                        }

                        if (cfgReport.IdxEnergyConsAbs.HasValue)
                        {
                            GridViewDataColumn gridViewDataColumn = new GridViewDataColumn()
                            {
                                TextAlignment = System.Windows.TextAlignment.Right,
                                IsSortable = true,

                                DataMemberBinding = new Binding("dEnergyDiffCons"),
                                DataFormatString = dataApp.CfgScada.CatEnergyActPower.Format,
                                Header = BuildSpan((Application.Current as applicationRemote).DataApp.GetTransl("cons. diff.")),
                            };

                            Columns.Add(gridViewDataColumn);

                            AddColumn(dictCategory2Columns, dataApp.CfgScada.CatEnergyActPower, gridViewDataColumn);
                        }
                    }

                    // The total operating hours column reads the sample at IdxOpTotal rather than
                    // at the running index, shown as hours through the time-span converter.
                    if (datPair.Key == dataApp.CfgScada.CatOpHour)
                    {
                        if (cfgReport.IdxOpTotal.HasValue)
                        {
                            GridViewDataColumn gridViewDataColumn = new GridViewDataColumn()
                            {
                                TextAlignment = System.Windows.TextAlignment.Right,
                                IsSortable = true,

                                DataMemberBinding = new Binding($"{sPathDataLog}dataLogSamples[{cfgReport.IdxOpTotal}].Value")
                                {
                                    Converter = Application.Current.Resources["ConverterTxtTimeSpan"] as ConverterTxtTimeSpan,
                                    ConverterParameter = Commons.Enum.Interval.Hour,
                                },
                                Header = BuildSpan("")
                            };

                            Columns.Add(gridViewDataColumn);

                            AddColumn(dictCategory2Columns, dataApp.CfgScada.CatOpHour, gridViewDataColumn);

                            if (ShowColumnFooters)
                            {
                                // Summed in hours like other operating-hour totals.
                                gridViewDataColumn.AggregateFunctions.Add(new sumHourFunction() { SourceField = $"{sPathDataLog}dataLogSamples[{cfgReport.IdxOpTotal}].Value" });
                            }
                        }
                    }

                    // The nacelle position column reads the sample at IdxPosNacelle and, when
                    // footers are on, is averaged with the angle-average function instead of a
                    // plain average.
                    if(datPair.Key == dataApp.CfgScada.CatPosNacelle)
                    {
                        if(cfgReport.IdxPosNacelle.HasValue)
                        {
                            GridViewDataColumn gridViewDataColumn = new GridViewDataColumn()
                            {
                                TextAlignment = System.Windows.TextAlignment.Right,
                                IsSortable = true,

                                DataMemberBinding = new Binding($"{sPathDataLog}dataLogSamples[{cfgReport.IdxPosNacelle}].Value"),
                                DataFormatString = dataApp.CfgScada.CatPosNacelle.Format,
                                Header = BuildSpan("Ø")
                            };

                            Columns.Add(gridViewDataColumn);

                            AddColumn(dictCategory2Columns, dataApp.CfgScada.CatPosNacelle, gridViewDataColumn);

                            if (ShowColumnFooters)
                            {
                                string txtResultFormat = $"{{0:{dataApp.CfgScada.CatPosNacelle.Format}}}";
                                gridViewDataColumn.AggregateFunctions.Add(new AvgerageAngleFunction() { SourceField = $"{sPathDataLog}dataLogSamples[{cfgReport.IdxPosNacelle}].Value", ResultFormatString = txtResultFormat });
                            }
                        }
                    }
                }

                // The wind direction columns are added after all report categories, whatever
                // categories the report lists, and get no footer aggregates.
                cfgScada cfgScada = (Application.Current as applicationRemote).DataApp.CfgScada;

                if (cfgReport.IdxWindDir1Avg.HasValue)
                {
                    GridViewDataColumn gridViewDataColumn = new GridViewDataColumn()
                    {
                        TextAlignment = System.Windows.TextAlignment.Right,
                        IsSortable = true,

                        DataMemberBinding = new Binding($"{sPathDataLog}dataLogSamples[{cfgReport.IdxWindDir1Avg}].Value"),
                        DataFormatString = cfgScada.CatWindDir.Format,
                        Header = BuildSpan("1 Ø")
                    };

                    Columns.Add(gridViewDataColumn);

                    AddColumn(dictCategory2Columns, cfgScada.CatWindDir, gridViewDataColumn);
                }

                if (cfgReport.IdxWindDir2Avg.HasValue)
                {
                    GridViewDataColumn gridViewDataColumn = new GridViewDataColumn()
                    {
                        TextAlignment = System.Windows.TextAlignment.Right,
                        IsSortable = true,

                        DataMemberBinding = new Binding($"{sPathDataLog}dataLogSamples[{cfgReport.IdxWindDir2Avg}].Value"),
                        DataFormatString = cfgScada.CatWindDir.Format,
                        Header = BuildSpan("2 Ø")
                    };

                    Columns.Add(gridViewDataColumn);
                    AddColumn(dictCategory2Columns, cfgScada.CatWindDir, gridViewDataColumn);
                }

                if (cfgReport.IdxWindDir5Avg.HasValue)
                {
                    GridViewDataColumn gridViewDataColumn = new GridViewDataColumn()
                    {
                        TextAlignment = System.Windows.TextAlignment.Right,
                        IsSortable = true,

                        DataMemberBinding = new Binding($"{sPathDataLog}dataLogSamples[{cfgReport.IdxWindDir5Avg}].Value"),
                        DataFormatString = cfgScada.CatWindDir.Format,
                        Header = BuildSpan("5 Ø")
                    };

                    Columns.Add(gridViewDataColumn);
                    AddColumn(dictCategory2Columns, cfgScada.CatWindDir, gridViewDataColumn);
                }

                // Decorates each grouped header in place. Example: a header "P" in a category
                // translated "Power" with unit "kW" becomes "Power P [kW]"; an empty header
                // becomes "Power  [kW]".
                foreach (KeyValuePair<category, List<GridViewDataColumn>> pairCategory2Columns in dictCategory2Columns)
                {
                    string txtCategory = dataApp.GetTransl(pairCategory2Columns.Key.Name);
                    if (pairCategory2Columns.Key.Unit != null)
                        dataApp.GetSpanUnit(pairCategory2Columns.Key.Unit);

                    foreach (GridViewDataColumn gridViewDataColumn in pairCategory2Columns.Value)
                    {
                        // Every column in this dictionary got a Span header above, so the cast is
                        // not expected to give null here.
                        System.Windows.Documents.Span spanColumnHeader = gridViewDataColumn.Header as System.Windows.Documents.Span;
                        // With an empty translated name the header text stays as it is and only
                        // the unit is appended.
                        if (!string.IsNullOrEmpty(txtCategory))
                        {
                            // Only the first inline is kept before the name is prepended; headers
                            // from BuildSpan hold a single inline, and an empty Span has none, so
                            // headerOri is null.
                            System.Windows.Documents.Inline headerOri = spanColumnHeader.Inlines.FirstInline;
                            spanColumnHeader.Inlines.Clear();
                            spanColumnHeader.Inlines.Add($"{txtCategory} ");
                            if (headerOri != null)
                                spanColumnHeader.Inlines.Add(headerOri);
                        }
                        if (pairCategory2Columns.Key.Unit != null)
                            spanColumnHeader.Inlines.Add($" [{pairCategory2Columns.Key.Unit}]");
                    }
                }
            }
        }

        /// <summary>
        /// Returns a Span holding a single inline with the text, the shape the header pass expects.
        /// </summary>
        private System.Windows.Documents.Span BuildSpan(string text)
        {
            return new System.Windows.Documents.Span() { Inlines = { text } };
        }

        /// <summary>
        /// Creates the category's list the first time that category is seen, then appends the
        /// column, keeping columns in the order they were added.
        /// </summary>
        private void AddColumn(Dictionary<category, List<GridViewDataColumn>> columns, category category, GridViewDataColumn column)
        {
            if (!columns.TryGetValue(category, out List<GridViewDataColumn> list))
            {
                list = new List<GridViewDataColumn>();
                columns.Add(category, list);
            }

            list.Add(column);
        }
    }
}
