/*
 * Builds the columns of a Telerik grid from a report configuration. SetCfgReport first strips
 * every column without a Tag, then adds one value column per shown report signal, extra derived
 * columns for certain categories and wind direction averages, and footer aggregates when footers
 * are shown. Value columns bind to PathDataAggregation followed by Signals[i], so
 * PathDataAggregation must be set before the call. AddColumn collects the generated columns by
 * category, and a final pass prefixes each header with the translated category name and appends
 * the category unit.
 */
using MELTELIO.SCADA.Client.Remote3.Data;
using Telerik.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui {
/// <summary>
/// Interaction logic for GridViewAggregation.xaml
/// </summary>
public partial class GridViewAggregation : GridView
{
  #region Constructors
  public GridViewAggregation()
  {
    // Loads the XAML part; any columns given a Tag there survive every SetCfgReport call.
    InitializeComponent();
  }
  #endregion

  /****************************************************************************/
  /***                             Properties                               ***/
  /****************************************************************************/
  #region Properties
  //Pfad zu Array mit den DataAggregationItem
  public string PathDataAggregation { get; set; }
  #endregion

  /**************************************************************************/
  public void SetCfgReport(cfgReport cfgReport)
  {
    //Alle Gruppen löschen
    ColumnGroups.Clear();

    //Spalten mit Tag auswählen
    var columns = new System.Collections.Generic.List<GridViewDataColumn>();
    // Generated columns never get a Tag, so keeping only tagged columns removes what an earlier
    // call added and repeated calls don't stack columns.
    foreach (GridViewDataColumn column in Columns)
    {
      if (column.Tag != null)
      {
        columns.Add(column);
      }
    }

    //Alle Spalten löschen und Spalten mit Tag wieder hinzufügen
    Columns.Clear();
    Columns.AddRange(columns);

    // With a null report the grid keeps only the tagged columns and has no column groups.
    if (cfgReport != null)
    {
      // The application object must be applicationRemote; its DataApp supplies the SCADA
      // configuration, translations and header texts used below.
      dataApp dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;
      // Groups each generated column under its category so the header pass at the end can add
      // category name and unit.
      var gridColumns = new System.Collections.Generic.Dictionary<category,
                                            System.Collections.Generic.List<GridViewDataColumn>>();
      //Berichtselemente für Aggregation
      int idx = 0;
      // idx counts every signal name over all categories in report order, hidden ones included, so
      // it stays the position in the row's Signals and Values arrays: names [a, b hidden, c] give
      // columns bound to Signals[0] and Signals[2].
      foreach (System.Collections.Generic.KeyValuePair<category,
                                           System.Collections.Generic.List<string>> pair
               in cfgReport.DatPairNames)
      {
        foreach (string name in pair.Value)
        {
          // Every signal name in the report must exist in the SCADA configuration's DataIts.
          dataItem dataIt = dataApp.CfgScada.DataIts[name];
          // Hidden signals get no column but still advance idx at the end of the loop.
          if (!dataIt.IsNotShown)
          {
            //DataTemplate für Zeitaktueller Wert
            var elementFactory = new System.Windows.FrameworkElementFactory(typeof(System.Windows.Controls.TextBlock));
            // The tooltip shows the timestamp of the same signal entry whose value the column
            // displays.
            elementFactory.SetBinding(System.Windows.Controls.TextBlock.TextProperty,
                                      new System.Windows.Data.Binding($"{PathDataAggregation}Signals[{idx}].DateTime"));
            var dataTemplate = new System.Windows.DataTemplate() { VisualTree = elementFactory };
            // Sealing locks the template against further changes before the column uses it.
            dataTemplate.Seal();

            //Value-Column
            var column = new GridViewDataColumn()
                         {
                           TextAlignment = System.Windows.TextAlignment.Right,
                           DataMemberBinding = new System.Windows.Data.Binding($"{PathDataAggregation}Signals[{idx}].Value"),
                           DataFormatString = dataIt.Category.Format,
                           ToolTipTemplate = dataTemplate
                         };
            // Operating-hour and time-in-seconds values go through the shared ConverterTxtTimeSpan
            // resource; the parameter then picks the interval, Hour for CatTimeSecond and Day for
            // CatOpHour.
            if (dataIt.Category == dataApp.CfgScada.CatOpHour || dataIt.Category == dataApp.CfgScada.CatTimeSecond)
            {
              column.DataMemberBinding.Converter = System.Windows.Application.Current.Resources["ConverterTxtTimeSpan"] as ConverterTxtTimeSpan;
            }
            if (dataIt.Category == dataApp.CfgScada.CatTimeSecond)
            {
              column.DataMemberBinding.ConverterParameter = MELTELIO.SCADA.Commons.Enum.Interval.Hour;
            }
            if (dataIt.Category == dataApp.CfgScada.CatOpHour)
            {
              column.DataMemberBinding.ConverterParameter = MELTELIO.SCADA.Commons.Enum.Interval.Day;
            }
            // The header holds the short signal text, or is an empty Span when there is none; its
            // tooltip shows the legacy mapped name if one exists, otherwise the signal name.
            string txt = dataApp.GetTxtDataItShort(dataIt);
            System.Windows.Documents.Span span;
            if (txt == null)
            {
              span = new System.Windows.Documents.Span();
            }
            else
            {
              span = BuildSpan(txt);
            }
            if (dataApp.CfgScada.LegacyMappingSignals.TryGetValue(name, out var legacy))
            {
              span.ToolTip = legacy;
            }
            else
            {
              span.ToolTip = name;
            }
            column.Header = span;
            Columns.Add(column);
            AddColumn(gridColumns, dataIt.Category, column);

            // Footer aggregates are added only when the grid shows footers; their SourceField
            // reads Values[idx] of the row, not the bound Signals path.
            if (ShowColumnFooters)
            {
              if (dataIt.eAggregate != null)
              {
                string path = $"Values[{idx}]";
                // A category format such as N1 becomes the composite format {0:N1}; a null format
                // leaves the aggregate's default formatting.
                string formatString = dataIt.Category.Format == null ? null : "{0:" + dataIt.Category.Format + "}";
                // Any other eAggregate value adds no footer function.
                switch (dataIt.eAggregate)
                {
                  case dataItem.aggregate.Min:
                    column.AggregateFunctions.Add(
                      new Telerik.Windows.Data.MinFunction() { SourceField = path,
                                                               ResultFormatString = formatString });
                    break;

                  case dataItem.aggregate.Max:
                    column.AggregateFunctions.Add(
                      new Telerik.Windows.Data.MaxFunction() { SourceField = path,
                                                               ResultFormatString = formatString });
                    break;

                  case dataItem.aggregate.Average:
                    column.AggregateFunctions.Add(
                      new Telerik.Windows.Data.AverageFunction() { SourceField = path,
                                                                   ResultFormatString = formatString });
                    break;

                  case dataItem.aggregate.Absolute:
                    // Operating-hour sums use sumHourFunction without a result format; all other
                    // Absolute sums use the standard SumFunction.
                    if (dataIt.Category == dataApp.CfgScada.CatOpHour)
                    {
                      column.AggregateFunctions.Add(
                        new sumHourFunction() { SourceField = path });
                    }
                    else
                    {
                      column.AggregateFunctions.Add(
                        new Telerik.Windows.Data.SumFunction() { SourceField = path,
                                                                 ResultFormatString = formatString });
                    }
                    break;
                }
              }
            }
          }
          ++idx;
        }

        //Besondere Spalten für FreezeList hinzufügen
        if (pair.Key == dataApp.CfgScada.CatEnergyActPower)
        {
          // After the active-power category's signal columns come the production and consumption
          // difference columns, each only when its report index is set; they bind the row
          // properties EnergyDiffProd and EnergyDiffCons directly, not under PathDataAggregation,
          // and get no footer.
          if (cfgReport.IdxEnergyProdAbs != null)
          {
            var column = new GridViewDataColumn()
                         {
                           TextAlignment = System.Windows.TextAlignment.Right,
                           DataMemberBinding = new System.Windows.Data.Binding("EnergyDiffProd"),
                           DataFormatString = dataApp.CfgScada.CatEnergyActPower.Format,
                           Header = BuildSpan(
                             (System.Windows.Application.Current as applicationRemote)
                             .DataApp.GetTransl("prod. diff.")),
                         };
            Columns.Add(column);
            AddColumn(gridColumns, dataApp.CfgScada.CatEnergyActPower, column);
          }
          if (cfgReport.IdxEnergyConsAbs != null)
          {
            var column = new GridViewDataColumn()
                         {
                           TextAlignment = System.Windows.TextAlignment.Right,
                           DataMemberBinding = new System.Windows.Data.Binding("EnergyDiffCons"),
                           DataFormatString = dataApp.CfgScada.CatEnergyActPower.Format,
                           Header = BuildSpan(
                             (System.Windows.Application.Current as applicationRemote)
                             .DataApp.GetTransl("cons. diff.")),
                         };
            Columns.Add(column);
            AddColumn(gridColumns, dataApp.CfgScada.CatEnergyActPower, column);
          }
        }

        // The operating-hour total column binds the signal at IdxOpTotal and shows it as a
        // day-based time span like the other operating-hour columns, with a sumHourFunction footer
        // when footers are shown.
        if (pair.Key == dataApp.CfgScada.CatOpHour)
        {
          if (cfgReport.IdxOpTotal != null)
          {
            var column = new GridViewDataColumn()
                         {
                           TextAlignment = System.Windows.TextAlignment.Right,
                           DataMemberBinding = new System.Windows.Data.Binding($"{PathDataAggregation}Signals[{cfgReport.IdxOpTotal}].Value")
                                               {
                                                 Converter = System.Windows.Application.Current.Resources["ConverterTxtTimeSpan"] as ConverterTxtTimeSpan,
                                                 ConverterParameter = MELTELIO.SCADA.Commons.Enum.Interval.Day
                                               },
                           Header = BuildSpan("δt [d h:m:s]")
                         };
            Columns.Add(column);
            AddColumn(gridColumns, dataApp.CfgScada.CatOpHour, column);
            if (ShowColumnFooters)
            {
              column.AggregateFunctions.Add(
                new sumHourFunction()
                {
                  SourceField = $"Values[{cfgReport.IdxOpTotal}]"
                }
              );
            }
          }
        }
        // The nacelle position column binds the signal at IdxPosNacelle; its footer uses
        // AvgerageAngleFunction instead of a plain average.
        if (pair.Key == dataApp.CfgScada.CatPosNacelle)
        {
          if (cfgReport.IdxPosNacelle != null)
          {
            var column = new GridViewDataColumn()
                         {
                           TextAlignment = System.Windows.TextAlignment.Right,
                           DataMemberBinding = new System.Windows.Data.Binding($"{PathDataAggregation}Signals[{cfgReport.IdxPosNacelle}].Value"),
                           DataFormatString = dataApp.CfgScada.CatPosNacelle.Format,
                           Header = BuildSpan("Ø")
                         };
            Columns.Add(column);
            AddColumn(gridColumns, dataApp.CfgScada.CatPosNacelle, column);
            if (ShowColumnFooters)
            {
              column.AggregateFunctions.Add(
                new AvgerageAngleFunction()
                {
                  SourceField = $"Values[{cfgReport.IdxPosNacelle}]",
                  ResultFormatString = "{0:" + dataApp.CfgScada.CatPosNacelle.Format + "}"
                }
              );
            }
          }
        }
      }

      // The wind direction average columns are appended after all category loops, each only when
      // its report index is set, and all are grouped under CatWindDir.
      cfgScada cfgScada = (System.Windows.Application.Current as applicationRemote).DataApp.CfgScada;
      if (cfgReport.IdxWindDir1Avg != null)
      {
        var column = new GridViewDataColumn()
                     {
                       TextAlignment = System.Windows.TextAlignment.Right,
                       DataMemberBinding = new System.Windows.Data.Binding($"{PathDataAggregation}Signals[{cfgReport.IdxWindDir1Avg}].Value"),
                       DataFormatString = cfgScada.CatWindDir.Format,
                       Header = BuildSpan("1 Ø")
                     };
        Columns.Add(column);
        AddColumn(gridColumns, cfgScada.CatWindDir, column);
      }

      if (cfgReport.IdxWindDir2Avg != null)
      {
        var column = new GridViewDataColumn()
                     {
                       TextAlignment = System.Windows.TextAlignment.Right,
                       DataMemberBinding = new System.Windows.Data.Binding($"{PathDataAggregation}Signals[{cfgReport.IdxWindDir2Avg}].Value"),
                       DataFormatString = cfgScada.CatWindDir.Format,
                       Header = BuildSpan("2 Ø")
                     };
        Columns.Add(column);
        AddColumn(gridColumns, cfgScada.CatWindDir, column);
      }

      if (cfgReport.IdxWindDir5Avg != null)
      {
        var column = new GridViewDataColumn()
                     {
                       TextAlignment = System.Windows.TextAlignment.Right,
                       DataMemberBinding = new System.Windows.Data.Binding($"{PathDataAggregation}Signals[{cfgReport.IdxWindDir5Avg}].Value"),
                       DataFormatString = cfgScada.CatWindDir.Format,
                       Header = BuildSpan("5 Ø")
                     };
        Columns.Add(column);
        AddColumn(gridColumns, cfgScada.CatWindDir, column);
      }

      // Header pass: with translated category "Power" and unit "kW", a header "P1" becomes "Power
      // P1 [kW]". An empty translation skips the prefix and a null unit skips the suffix.
      foreach (var item in gridColumns)
      {
        string txtCategory = dataApp.GetTransl(item.Key.Name);
        System.Windows.Documents.Span spanUnit = item.Key.Unit == null ? null : dataApp.GetSpanUnit(item.Key.Unit);
        foreach (var column in item.Value)
        {
          // Every generated header is a Span, either from BuildSpan or a new empty Span, so the
          // cast holds for all collected columns.
          var span = column.Header as System.Windows.Documents.Span;
          if (!string.IsNullOrEmpty(txtCategory))
          {
            // Only the first inline survives, which is the single run BuildSpan creates; it is
            // taken before Clear and re-added after the prefix, and the empty Span simply has
            // none.
            var inline = span.Inlines.FirstInline;
            span.Inlines.Clear();
            span.Inlines.Add($"{txtCategory} ");
            if (inline != null)
            {
              span.Inlines.Add(inline);
            }
          }
          if (item.Key.Unit != null)
          {
            span.Inlines.Add($" [{item.Key.Unit}]");
          }
        }
      }
    }
  }

  /****************************************************************************/
  //Text in Span
  private System.Windows.Documents.Span BuildSpan(string text)
  {
    // Wraps the text in a Span with a single run, the shape the header pass expects.
    return new System.Windows.Documents.Span()
    {
      Inlines = { text }
    };
  }

  /****************************************************************************/
  //Hinzufügen der Spalte zur Category
  private void AddColumn(System.Collections.Generic.Dictionary<category,
                                                     System.Collections.Generic.List<GridViewDataColumn>> columns,
                         category category, GridViewDataColumn column)
  {
    // Creates the category's list on first use; within a category, columns keep the order they
    // were added.
    if (!columns.TryGetValue(category, out var columnList))
    {
      columnList = new System.Collections.Generic.List<GridViewDataColumn>();
      columns.Add(category, columnList);
    }
    columnList.Add(column);
  }
}
} // namespace
