/*
 * Builds an event report for Status or Info events from dBase files. Generate reads each matching
 * file and keeps the rows whose plant and time the base class accepts. It sorts them by plant and
 * then by time, works out each event's duration until the same plant's next event, and applies the
 * optional main and sub event code filters. The result goes either to the grid page builder, which
 * is then turned into XPS, or to the CSV writer. The page builder fills the pre-made TextBlock
 * cells of each page template through a running cell index. Both outputs add a timer column only
 * for Status and a wind speed column only for plants in the Wec group.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Client.Remote3.Ui;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Commons.File;
using MELTELIO.SCADA.Model;
using MELTELIO.SCADA.Remote3.Site;

namespace MELTELIO.SCADA.Client.Remote3.Data;

/// <summary>
/// Report generator for one event type per run. It relies on the base class for file lookup, column
/// readers, entry validation, page templates, row stepping and the XPS step.
/// </summary>
public class reportEvt(dataApp dataApp, directory directory) : reportGenerator(dataApp, directory)
{
    /// <summary>
    /// One decoded dBase row, kept long enough to sort it, compute its time span and render it.
    /// </summary>
    class reportEvtItem
    {
        /// <summary>
        /// Plant number of the row; sorting and grouping use it, and rows without one sort ahead of
        /// all others.
        /// </summary>
        public byte? bPlantId { get; set; }
        /// <summary>
        /// Full timestamp: the Date column plus the Hour, Minute and Second columns.
        /// </summary>
        public DateTime? objDateTime { get; set; }
        /// <summary>
        /// Formatted gap to the same plant's next event. It stays null for a plant's last event, so
        /// its cell and CSV field come out empty.
        /// </summary>
        public string sTxtTimeSpan { get; set; }
        public ushort wEvtMain { get; set; }
        public ushort wEvtAdd { get; set; }
        /// <summary>
        /// Read from the FaultMsg column for Status or the WarnMsg column for Info, and shown as
        /// "X" in the grid.
        /// </summary>
        public bool oIsErrWarn { get; set; }
        /// <summary>
        /// Read from Value0 and shown in the wind speed column, but only for plants of the Wec
        /// group.
        /// </summary>
        public double dValue { get; set; }
    }

    /// <summary>
    /// Entry point. bSelType must be set because several places dereference it with .Value, and
    /// only Status and Info fill in the column names. Any other presentation than the two handled
    /// writes nothing.
    /// </summary>
    public void Generate(reportEvtGet reportEvtGet)
    {
        #region Preparation
        // Appends the converted event type name and the base class date part to the report name.
        // The CSV path later makes this name unique in the target folder.
        this.sName += (Application.Current.Resources["TxtEventTypeConv"] as txtEventTypeConv).Convert(reportEvtGet.bSelType, null, null, null)?.ToString() + "_" +
                    base.GetNameDateTime(reportEvtGet);

        string sMax = null;
        string sMain = null;
        string sSub = null;
        string sText = null;

        // Picks the file key and the three dBase column names for the type. For any other type
        // they stay null, and the column reads and the file lookup get null.
        switch (reportEvtGet.bSelType!.Value)
        {
            case evtType.Status:
                sMax = "pes";
                sMain = nameof(dBaseBuffer.State);
                sSub = nameof(dBaseBuffer.SubState);
                sText = nameof(dBaseBuffer.FaultMsg);
                break;
            case evtType.Info:
                sMax = "pew";
                sMain = nameof(dBaseBuffer.Warn);
                sSub = nameof(dBaseBuffer.SubWarn);
                sText = nameof(dBaseBuffer.WarnMsg);
                break;
        }
        #endregion

        // Collects the monthly files for the request, keyed by the type-specific string chosen
        // above.
        List<string> lsPaths = GetFilePaths(reportEvtGet, Interval.Month, sMax);

        List<reportEvtItem> unsortedItems = new List<reportEvtItem>();

        #region Read Filtered
        foreach (string path in lsPaths)
        {
            // Opened read-only with FileShare.Read so that files another process holds open for
            // reading can still be read. The using block closes each file before the next one.
            using (FileStream fileStream = new(path, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, true))
            {
                // Medium format tolerance controls how strict the dBase parser is with the file
                // layout.
                DBase dBase = new DBase(DBaseFormatTolerance.Medium);
                dBase.ReadStream(fileStream);
                while (dBase.ReadRow())
                {
                    byte? bPlantId = base.GetByte(dBase, nameof(dBaseBuffer.PlantNo));
                    DateTime? objDateTime = base.GetDateTime(dBase, nameof(dBaseBuffer.Date));
                    // Adds the time columns to the date; for example, date 2023-05-01 with hour
                    // 13, minute 4 and second 9 gives 13:04:09 on that day. Any missing date or
                    // time column throws here through .Value.
                    objDateTime = objDateTime.Value.AddHours(base.GetByte(dBase, nameof(dBaseBuffer.Hour)).Value).AddMinutes(base.GetByte(dBase, nameof(dBaseBuffer.Minute)).Value).AddSeconds(base.GetByte(dBase, nameof(dBaseBuffer.Second)).Value);

                    // Rows that the base class rejects for the requested plants and time range are
                    // never stored.
                    if (base.IsEntryValid(reportEvtGet, bPlantId, objDateTime))
                    {
                        reportEvtItem reportEvtIt = new()
                        {
                            bPlantId = bPlantId,
                            objDateTime = objDateTime,
                            wEvtMain = base.GetUshort(dBase, sMain).Value,
                            wEvtAdd = base.GetUshort(dBase, sSub).Value,
                            oIsErrWarn = base.GetBool(dBase, sText).Value,
                            dValue = base.GetDouble(dBase, nameof(dBaseBuffer.Value0)).Value
                        };
                        unsortedItems.Add(reportEvtIt);
                    }
                }
            }
        }
        #endregion

        #region Sort and Time Span
        // LINQ OrderBy is a stable sort, so the second OrderBy groups by plant and keeps the time
        // order from the first one within each plant.
        List<reportEvtItem> items = new (unsortedItems.OrderBy(evtIt => evtIt.objDateTime).OrderBy(evtIt => evtIt.bPlantId));

        // Each event gets the span to the next event of the same plant. With events at 10:00 and
        // 10:05, the 10:00 item gets a five minute span. The last item of each plant keeps a null
        // span because its neighbour belongs to another plant or does not exist.
        for (int i = 0; i < items.Count - 1; i++)
        {
            if (items[i].bPlantId == items[i + 1].bPlantId)
            {
                items[i].sTxtTimeSpan = Converter.GetTxtTimeSpan(items[i + 1].objDateTime - items[i].objDateTime);
            }
        }
        #endregion

        #region Filter by Event and Substate
        // The filters are applied after the spans are computed. A span therefore always runs to
        // the plant's next recorded event, even when the filter hides that event.
        ushort? evtFilterMain = null;
        if (!string.IsNullOrEmpty(reportEvtGet.sFilterEvtMain))
        {
            // Text that does not parse as a ushort, such as "abc" or "70000", leaves the filter
            // null, and all codes pass.
            if (ushort.TryParse(reportEvtGet.sFilterEvtMain, out ushort resEvent))
                evtFilterMain = resEvent;
        }
        ushort? evtFilterSub = null;
        if (!string.IsNullOrEmpty(reportEvtGet.sFilterEvtAdd))
        {
            if (ushort.TryParse(reportEvtGet.sFilterEvtAdd, out ushort resSubevent))
                evtFilterSub = resSubevent;
        }

        // Both filters must match. A null filter lets every value through, so main 5 with no sub
        // filter keeps every event with main code 5.
        List<reportEvtItem> reportEvtIts = new (items.Where(evtIt => ((evtFilterMain == null) || (evtFilterMain == evtIt.wEvtMain))
                                                            && ((evtFilterSub == null) || (evtFilterSub == evtIt.wEvtAdd))));
        #endregion

        switch (reportEvtGet.SelPresentation)
        {
            case reportGet.presentation.TabularGroupedByPlant:
                // The page templates are built completely first and only then passed to the XPS
                // step.
                List<reportPageTmpl> reportPageTmpls = GeneratePresentationTabularGroupedByPlant(reportEvtGet, reportEvtIts);
                GenerateXpsFromReportPage(reportPageTmpls, reportEvtGet);
                break;

            case reportGet.presentation.Csv:
                GeneratePresentationCsv(reportEvtGet, reportEvtIts);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Lays out one section per selected plant: a title row, a column header row, then one row per
    /// event. It opens a new page template whenever the running cell index reaches the grid's last
    /// row. idxGrid counts cells row by row, so idxGrid divided by the column count is the current
    /// row.
    /// </summary>
    private List<reportPageTmpl> GeneratePresentationTabularGroupedByPlant(reportEvtGet reportEvtGet,
                                                                           List<reportEvtItem> reportEvtIts)
    {
        #region Generate Pages and Presentation
        // Portrait is stored in the shared orientation field before any template is created,
        // because each template takes its orientation from it.
        pageOrientation = System.Printing.PageOrientation.Portrait;
        List<reportPageTmpl> reportPageTmpls = [];
        reportPageTmpl reportPageTmpl = new(pageOrientation.Value);
        reportPageTmpls.Add(reportPageTmpl);
        TextBlock tbTableContent = null;

        // Parameter array for the event text converter. Slot 0 is the event type, slot 1 the
        // plant's control type, and slots 2 and 3 the main and sub codes. The one array is reused
        // for every row.
        object[] aConvParam = [reportEvtGet.bSelType!.Value, null, null, null];
        int idxGrid = 0;
        // Sections follow the key order of the selected plants, not the sort order of the items. A
        // selected plant without events still gets a header.
        foreach (byte idPlant in reportEvtGet.objSelPlants.Keys)
        {
            // A section needs two header rows and at least one data row. If fewer than three rows
            // are left, the section starts on a fresh page.
            if (idxGrid / reportPageTmpl.GridContent.ColumnDefinitions.Count >= (reportPageTmpl.GridContent.RowDefinitions.Count - 2 - 1))
            {
                reportPageTmpl = new(pageOrientation.Value);
                reportPageTmpls.Add(reportPageTmpl);
                idxGrid = 0;
            }
            AddHeaderGroupedByPlant(reportEvtGet, reportPageTmpl.GridContent, ref idxGrid, idPlant);
            List<reportEvtItem> reportEvtItsPlant = new(reportEvtIts.Where(evtIt => evtIt.bPlantId == idPlant));
            aConvParam[1] = reportEvtGet.objSelPlants[idPlant].ControlType;
            // Starts at DateTime.MinValue, so the first event of each plant always shows its date.
            DateTime dtPre = new();
            for (int c = 0; c < reportEvtItsPlant.Count; c++)
            {
                // Checked before every data row. When the grid is full, a new page starts and the
                // plant header is repeated, which moves the first data row of that page to row 2.
                if (idxGrid / reportPageTmpl.GridContent.ColumnDefinitions.Count >= reportPageTmpl.GridContent.RowDefinitions.Count)
                {
                    reportPageTmpl = new(pageOrientation.Value);
                    reportPageTmpls.Add(reportPageTmpl);
                    idxGrid = 0;

                    AddHeaderGroupedByPlant(reportEvtGet, reportPageTmpl.GridContent, ref idxGrid, idPlant);
                }

                // Alternates light and medium grey by the event's position within the plant, not
                // by grid row, so the stripes continue across page breaks.
                SolidColorBrush solidColorBrushBackground = (c % 2 == 0) ? (Application.Current.Resources["SolidColorBrushLightGrey"] as SolidColorBrush) :
                                                                           (Application.Current.Resources["SolidColorBrushMediumGrey"] as SolidColorBrush);

                #region Date
                tbTableContent = reportPageTmpl.GridContent.Children[idxGrid] as TextBlock;
                tbTableContent.Visibility = Visibility.Visible;
                tbTableContent.TextAlignment = TextAlignment.Left;
                tbTableContent.Background = solidColorBrushBackground;
                tbTableContent.Foreground = Application.Current.Resources["SolidColorBrushDefault"] as SolidColorBrush;
                tbTableContent.Text = "";
                // The date is printed only when the day changes or when the row is the first data
                // row of a page (row 2), so each page shows the date at least once.
                if (reportEvtItsPlant[c].objDateTime!.Value.Date != dtPre.Date)
                {
                    tbTableContent.Text = reportEvtItsPlant[c].objDateTime!.Value.ToShortDateString();
                }
                else if (idxGrid / reportPageTmpl.GridContent.ColumnDefinitions.Count == 2) // Page-Top in new Page
                {
                    tbTableContent.Text = reportEvtItsPlant[c].objDateTime!.Value.ToShortDateString();
                }
                // Holds the full timestamp, though the comparison above uses only its date part.
                dtPre = reportEvtItsPlant[c].objDateTime!.Value;
                tbTableContent.Padding = ThicknPaddingIt;
                tbTableContent.Margin = ThicknMarginIt;
                Grid.SetColumnSpan(tbTableContent, 1);
                idxGrid++;
                #endregion
                #region Time
                tbTableContent = reportPageTmpl.GridContent.Children[idxGrid] as TextBlock;
                tbTableContent.Visibility = Visibility.Visible;
                tbTableContent.TextAlignment = TextAlignment.Left;
                tbTableContent.Background = solidColorBrushBackground;
                tbTableContent.Foreground = Application.Current.Resources["SolidColorBrushDefault"] as SolidColorBrush;
                tbTableContent.Text = reportEvtItsPlant[c].objDateTime!.Value.ToLongTimeString();
                tbTableContent.Padding = ThicknPaddingIt;
                tbTableContent.Margin = ThicknMarginIt;
                Grid.SetColumnSpan(tbTableContent, 1);
                idxGrid++;
                #endregion
                #region Event and SubEvent
                tbTableContent = reportPageTmpl.GridContent.Children[idxGrid] as TextBlock;
                tbTableContent.Visibility = Visibility.Visible;
                tbTableContent.TextAlignment = TextAlignment.Left;
                tbTableContent.Background = solidColorBrushBackground;
                tbTableContent.Foreground = Application.Current.Resources["SolidColorBrushDefault"] as SolidColorBrush;
                // Raw codes in "main : sub" form, for example "12 : 3".
                tbTableContent.Text = reportEvtItsPlant[c].wEvtMain.ToString() + " : " + reportEvtItsPlant[c].wEvtAdd.ToString();
                tbTableContent.Padding = ThicknPaddingIt;
                tbTableContent.Margin = ThicknMarginIt;
                Grid.SetColumnSpan(tbTableContent, 1);
                idxGrid++;
                #endregion
                // The current codes go into the shared converter parameters before the converter
                // is called.
                aConvParam[2] = reportEvtItsPlant[c].wEvtMain;
                aConvParam[3] = reportEvtItsPlant[c].wEvtAdd;
                #region Text
                txtEvtConv txtEvtConv = Application.Current.Resources["TxtEvtConv"] as txtEvtConv;
                tbTableContent = reportPageTmpl.GridContent.Children[idxGrid] as TextBlock;
                tbTableContent.Visibility = Visibility.Visible;
                tbTableContent.TextAlignment = TextAlignment.Left;
                tbTableContent.Background = solidColorBrushBackground;
                tbTableContent.Foreground = Application.Current.Resources["SolidColorBrushDefault"] as SolidColorBrush;
                // If the converter returns null, the cell keeps its text from the template and
                // from any earlier use of that cell.
                object sText = txtEvtConv.Convert(aConvParam, null, null, null);
                if (sText != null)
                {
                    string sText2 = sText.ToString();
                    // Long texts are cut to 66 characters plus " ...", so the cell never holds
                    // more than 70 characters; an 80 character text becomes 70.
                    if (sText2.Length > 70)
                        sText2 = sText2.Substring(0, 66) + " ...";
                    tbTableContent.Text = sText2;
                }
                tbTableContent.Padding = ThicknPaddingIt;
                tbTableContent.Margin = ThicknMarginIt;
                Grid.SetColumnSpan(tbTableContent, 1);
                idxGrid++;
                #endregion
                #region Timer
                // The timer column exists only for Status and must match the header added by
                // AddHeaderGroupedByPlant, or later cells fall under the wrong column.
                if (reportEvtGet.bSelType.Value == evtType.Status)
                {
                    tbTableContent = reportPageTmpl.GridContent.Children[idxGrid] as TextBlock;
                    tbTableContent.Visibility = Visibility.Visible;
                    tbTableContent.TextAlignment = TextAlignment.Left;
                    tbTableContent.Background = solidColorBrushBackground;
                    tbTableContent.Foreground = Application.Current.Resources["SolidColorBrushDefault"] as SolidColorBrush;
                    // Reads the status time key for this control type and code pair from the
                    // running application's data object.
                    tbTableContent.Text = (Application.Current as applicationRemote).DataApp.ReadStatusTimeKey(reportEvtGet.objSelPlants[idPlant].ControlType,
                        reportEvtItsPlant[c].wEvtMain, reportEvtItsPlant[c].wEvtAdd).ToString();
                    tbTableContent.Padding = ThicknPaddingIt;
                    tbTableContent.Margin = ThicknMarginIt;
                    Grid.SetColumnSpan(tbTableContent, 1);
                    idxGrid++;
                }
                #endregion
                #region Time Span
                tbTableContent = reportPageTmpl.GridContent.Children[idxGrid] as TextBlock;
                tbTableContent.Visibility = Visibility.Visible;
                tbTableContent.TextAlignment = TextAlignment.Right;
                tbTableContent.Background = solidColorBrushBackground;
                tbTableContent.Foreground = Application.Current.Resources["SolidColorBrushDefault"] as SolidColorBrush;
                tbTableContent.Text = reportEvtItsPlant[c].sTxtTimeSpan;
                tbTableContent.Padding = ThicknPaddingIt;
                tbTableContent.Margin = ThicknMarginIt;
                Grid.SetColumnSpan(tbTableContent, 1);
                idxGrid++;
                #endregion
                #region Is Err / Warn
                tbTableContent = reportPageTmpl.GridContent.Children[idxGrid] as TextBlock;
                tbTableContent.Visibility = Visibility.Visible;
                tbTableContent.TextAlignment = TextAlignment.Center;
                tbTableContent.Background = solidColorBrushBackground;
                tbTableContent.Foreground = Application.Current.Resources["SolidColorBrushDefault"] as SolidColorBrush;
                tbTableContent.Text = reportEvtItsPlant[c].oIsErrWarn == true ? "X" : "";
                tbTableContent.Padding = ThicknPaddingIt;
                tbTableContent.Margin = ThicknMarginIt;
                Grid.SetColumnSpan(tbTableContent, 1);
                idxGrid++;
                #endregion
                #region Ground Wind Speed
                // The Wec check uses the location's device entry for this plant, the same source
                // the header uses, so data and header agree on the column count.
                if (Calculator.GetIsCtrlTypeInPlantGroup(reportEvtGet.SelLocation.Value.Value.Devices[idPlant].ControlType, PlantGroup.Wec))
                {
                    tbTableContent = reportPageTmpl.GridContent.Children[idxGrid] as TextBlock;
                    tbTableContent.Visibility = Visibility.Visible;
                    tbTableContent.TextAlignment = TextAlignment.Right;
                    tbTableContent.Background = solidColorBrushBackground;
                    tbTableContent.Foreground = Application.Current.Resources["SolidColorBrushDefault"] as SolidColorBrush;
                    tbTableContent.Text = reportEvtItsPlant[c].dValue.ToString("N1");
                    tbTableContent.Padding = ThicknPaddingIt;
                    tbTableContent.Margin = ThicknMarginIt;
                    Grid.SetColumnSpan(tbTableContent, 1);
                    idxGrid++;
                }
                #endregion
                // Moves the index to the start of the next grid row, whatever columns this row
                // left unused.
                SetIdxGridToNextRow(reportPageTmpl.GridContent, ref idxGrid);
            }

            #region Fill to full Page
            // When room remains, one blank cell with a new default brush is written and the index
            // moves past that row. This puts an empty row between one plant's section and the
            // next.
            if (idxGrid / reportPageTmpl.GridContent.ColumnDefinitions.Count < reportPageTmpl.GridContent.RowDefinitions.Count)
            {
                tbTableContent = reportPageTmpl.GridContent.Children[idxGrid] as TextBlock;
                tbTableContent.Visibility = Visibility.Visible;
                tbTableContent.Background = new SolidColorBrush();
                tbTableContent.Text = "";
                tbTableContent.Padding = ThicknPaddingIt;
                tbTableContent.Margin = ThicknMarginIt;
                Grid.SetColumnSpan(tbTableContent, 1);
                idxGrid++;

                SetIdxGridToNextRow(reportPageTmpl.GridContent, ref idxGrid);
            }
            #endregion
        }
        #endregion

        return reportPageTmpls;
    }

    /// <summary>
    /// Writes the already filtered items in plant and time order to a semicolon-separated, quoted
    /// UTF-8 file in the target folder, then reports its name in a dialog.
    /// </summary>
    private void GeneratePresentationCsv(reportEvtGet reportEvtGet,
                                         List<reportEvtItem> reportEvtIts)
    {
        // Used further down to read status time keys, like the grid path does.
        applicationRemote applicationMiro = Application.Current as applicationRemote;
        // Replaces the report name with one for which no .csv file exists yet in the target
        // folder, so an existing report is not overwritten.
        sName = base.GetFileNameNonExistent(this.sName, "csv", objDirectory.sPath);

        string sTypeEvt = null;
        string sMain = null;
        string sSub = null;
        // Translated captions for the type column headers. For any other type they stay null and
        // appear as empty quoted headers.
        switch (reportEvtGet.bSelType)
        {
            case evtType.Status:
                sTypeEvt += this.dataApp.GetTransl("Status");
                sMain += this.dataApp.GetTransl("Main status");
                sSub += this.dataApp.GetTransl("Additional status");
                break;
            case evtType.Info:
                sTypeEvt += this.dataApp.GetTransl("Information");
                sMain += this.dataApp.GetTransl("Main information");
                sSub += this.dataApp.GetTransl("Additional information");
                break;
            default:
                break;
        }

        #region Create File
        // The second argument false truncates a file with this path, and the using block flushes
        // and closes it before the dialog appears.
        using (StreamWriter streamWriter = new (Path.Combine(objDirectory.sPath, sName) + ".csv", false, System.Text.Encoding.UTF8))
        {
            // Column order must match the data lines below: plant, serial, alias, date, time,
            // main, sub, text, an optional T column for Status, time diff, flag and wind speed.
            string sLine = "\"" + this.dataApp.GetTransl("Plant") + "\";" +
                           "\"" + this.dataApp.GetTransl("Serial no.") + "\";" +
                           "\"" + this.dataApp.GetTransl("Alias") + "\";" +
                           "\"" + this.dataApp.GetTransl("Date") + "\";" +
                           "\"" + this.dataApp.GetTransl("Time") + "\";" +
                           "\"" + sMain + "\";" +
                           "\"" + sSub + "\";" +
                           "\"" + sTypeEvt + " " + this.dataApp.GetTransl("Text") + "\";" +
                           "\"";
            // The header adds the T column only for Status, as the data lines do.
            if (reportEvtGet.bSelType!.Value == evtType.Status)
                sLine += "T" + "\";" +
                         "\"";
            sLine += this.dataApp.GetTransl("Time diff.") + "\";" +
                     "\"" + (Application.Current.Resources["TxtEventFlagConv"] as txtEventFlagConv).Convert(reportEvtGet.bSelType, null, null, null).ToString() + "\";" +
                     "\"" + this.dataApp.GetTransl("Wind sp.") + " [m/s]" + "\"";
            streamWriter.WriteLine(sLine);
            txtEvtConv txtEvtConv = Application.Current.Resources["TxtEvtConv"] as txtEvtConv;
            object[] aConvParam = new object[] { reportEvtGet.bSelType!.Value, null, null, null };

            // The wind value uses German formatting whatever the current culture is. With N1,
            // 1234.56 becomes "1.234,6", so the decimal separator is a comma.
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("de-DE");

            foreach (reportEvtItem reportEvtIt in reportEvtIts)
            {
                // The control type for the text converter comes from the selected plant entry,
                // which must exist for every item's plant id.
                aConvParam[1] = reportEvtGet.objSelPlants[reportEvtIt.bPlantId!.Value].ControlType;

                // Date and time use the current culture's short date and long time patterns. The
                // date value is written with a leading space inside its quotes.
                sLine = "\"" + reportEvtIt.bPlantId.ToString() + "\";" +
                        "\"" + reportEvtGet.SelLocation.Value.Value.Devices[reportEvtIt.bPlantId.Value].SerialNumber.ToString() + "\";" +
                        "\"" + reportEvtGet.SelLocation.Value.Value.Devices[reportEvtIt.bPlantId.Value].Alias + "\";" +
                        "\" " + reportEvtIt.objDateTime.Value.ToShortDateString() + "\";" +
                        "\"" + reportEvtIt.objDateTime.Value.ToLongTimeString() + "\";" +
                        "\"" + reportEvtIt.wEvtMain.ToString() + "\";" +
                        "\"" + reportEvtIt.wEvtAdd.ToString() + "\";" +
                        "\"";
                aConvParam[2] = reportEvtIt.wEvtMain;
                aConvParam[3] = reportEvtIt.wEvtAdd;
                // The same converter and parameter layout as the grid path, but here the text is
                // written in full, not truncated at 70 characters.
                object sText = txtEvtConv.Convert(aConvParam, null, null, null);
                if (sText != null)
                    sLine += sText != null ? sText.ToString() : null;
                sLine += "\";" +
                         "\"";

                // The status time key column is present only for Status, matching the header.
                if (reportEvtGet.bSelType!.Value == evtType.Status)
                {
                    sLine += applicationMiro.DataApp.ReadStatusTimeKey(reportEvtGet.objSelPlants[reportEvtIt.bPlantId.Value].ControlType,
                                                                       reportEvtIt.wEvtMain, reportEvtIt.wEvtAdd).ToString();
                    sLine += "\";" +
                             "\"";
                }
                // A null time span, as on a plant's last event, gives an empty field. The flag is
                // written as the bool's text "True" or "False", not as "X".
                sLine += reportEvtIt.sTxtTimeSpan + "\";" +
                         "\"" + reportEvtIt.oIsErrWarn.ToString() + "\";" +
                         "\"";
                // For plants outside the Wec group, the wind field stays as an empty pair of
                // quotes, so every line keeps the same number of fields.
                if (Calculator.GetIsCtrlTypeInPlantGroup(reportEvtGet.objSelPlants[reportEvtIt.bPlantId.Value].ControlType, PlantGroup.Wec))
                {
                    sLine += reportEvtIt.dValue.ToString("N1", ci);
                }
                sLine += "\"";
                
                streamWriter.WriteLine(sLine);
            }
        }
        #endregion

        #region Show Complete
        // Shown after the file is closed; the name shown includes the .csv extension.
        this.dataApp.Dialog.Show(this.dataApp.GetTransl("Information"), sName + ".csv " + this.dataApp.GetTransl("was created."));
        #endregion
    }

    /// <summary>
    /// Writes the plant title row and the column header row into the grid starting at idxGrid, and
    /// leaves idxGrid at the start of the first data row. The columns it adds must match exactly
    /// the cells the page builder writes for each event.
    /// </summary>
    private void AddHeaderGroupedByPlant(reportEvtGet eventReportGet, Grid grid, ref int idxGrid, byte idPlant)
    {
        #region Plant
        TextBlock tbHead = grid.Children[idxGrid] as TextBlock;
        SetPropTextBlockHeaderRow(tbHead);
        tbHead.Text = this.dataApp.GetTransl("Plant") + " " + idPlant.ToString();
        string sAlias;
        // The assignment inside the condition reads the alias once; a null alias is left out of
        // the title instead of printing an empty part.
        if ((sAlias = eventReportGet.SelLocation.Value.Value.Devices[idPlant].Alias) != null)
        {
            tbHead.Text += " / " + sAlias;
        }
        tbHead.Text += " / " + eventReportGet.SelLocation.Value.Value.Devices[idPlant].SerialNumber;
        // Six columns are always present: date, time, event, text, time diff and flag. Status adds
        // T and Wec plants add wind speed, so a Wec plant with Status spans 8 columns.
        int iColSpan = 6;
        if (eventReportGet.bSelType!.Value == evtType.Status)
        {
            iColSpan++;
        }
        if (Calculator.GetIsCtrlTypeInPlantGroup(eventReportGet.SelLocation.Value.Value.Devices[idPlant].ControlType, PlantGroup.Wec))
        {
            iColSpan++;
        }
        Grid.SetColumnSpan(tbHead, iColSpan);
        // The index moves past every column the title spans, so the next step starts on a new row.
        idxGrid += iColSpan;
        #endregion

        #region Next row
        SetIdxGridToNextRow(grid, ref idxGrid);
        #endregion

        #region Date
        tbHead = grid.Children[idxGrid] as TextBlock;
        SetPropTextBlockHeaderRow(tbHead);
        tbHead.Text = this.dataApp.GetTransl("Date");
        Grid.SetColumnSpan(tbHead, 1);
        idxGrid++;
        #endregion
        #region Time
        tbHead = grid.Children[idxGrid] as TextBlock;
        SetPropTextBlockHeaderRow(tbHead);
        tbHead.Text = this.dataApp.GetTransl("Time");
        Grid.SetColumnSpan(tbHead, 1);
        idxGrid++;
        #endregion
        #region Event
        tbHead = grid.Children[idxGrid] as TextBlock;
        SetPropTextBlockHeaderRow(tbHead);
        // For any type other than Status or Info, the header cell keeps its existing text.
        switch (eventReportGet.bSelType)
        {
            case evtType.Status:
                tbHead.Text = this.dataApp.GetTransl("Status");
                break;
            case evtType.Info:
                tbHead.Text = this.dataApp.GetTransl("Info");
                break;
            default:
                break;
        }
        Grid.SetColumnSpan(tbHead, 1);
        idxGrid++;
        #endregion
        #region Text
        tbHead = grid.Children[idxGrid] as TextBlock;
        SetPropTextBlockHeaderRow(tbHead);
        switch (eventReportGet.bSelType)
        {
            case evtType.Status:
                tbHead.Text = this.dataApp.GetTransl("Status text");
                break;
            case evtType.Info:
                tbHead.Text = this.dataApp.GetTransl("Information text");
                break;
            default:
                break;
        }
        Grid.SetColumnSpan(tbHead, 1);
        idxGrid++;
        #endregion
        #region Timer
        if (eventReportGet.bSelType!.Value == evtType.Status)
        {
            tbHead = grid.Children[idxGrid] as TextBlock;
            SetPropTextBlockHeaderRow(tbHead);
            // "T" is written as is, without translation, as in the CSV header.
            tbHead.Text = "T";
            Grid.SetColumnSpan(tbHead, 1);
            idxGrid++;
        }
        #endregion
        #region Time Span
        tbHead = grid.Children[idxGrid] as TextBlock;
        SetPropTextBlockHeaderRow(tbHead);
        tbHead.Text = this.dataApp.GetTransl("Time diff.");
        Grid.SetColumnSpan(tbHead, 1);
        idxGrid++;
        #endregion
        #region Is Err / Warn
        tbHead = grid.Children[idxGrid] as TextBlock;
        SetPropTextBlockHeaderRow(tbHead);
        // The flag column caption comes from the same converter as the CSV header, based on the
        // event type.
        tbHead.Text = (Application.Current.Resources["TxtEventFlagConv"] as txtEventFlagConv).Convert(eventReportGet.bSelType, null, null, null).ToString();
        Grid.SetColumnSpan(tbHead, 1);
        idxGrid++;
        #endregion
        #region Wind Speed
        if (Calculator.GetIsCtrlTypeInPlantGroup(eventReportGet.SelLocation.Value.Value.Devices[idPlant].ControlType, PlantGroup.Wec))
        {
            tbHead = grid.Children[idxGrid] as TextBlock;
            SetPropTextBlockHeaderRow(tbHead);
            tbHead.Text = this.dataApp.GetTransl("Wind sp.") + " [m/s]";
            Grid.SetColumnSpan(tbHead, 1);
            idxGrid++;
        }
        #endregion

        // Leaves idxGrid at the first cell of the row after the headers. The page builder relies
        // on this to place the first data row at row 2.
        SetIdxGridToNextRow(grid, ref idxGrid); // Row Header completed.
    }
}
