/*
 * Counts the data logger's samples per plant and per period, then lists them either as a
 * semicolon-separated CSV file or as landscape report pages. Generate reads every month file in
 * range and counts each valid row under its plant and the start of its period. It then builds
 * ReportDataIts, sorted by plant and time, and hands that list to one of the two writers. Both
 * writers rely on the sName that Generate sets first, and GeneratePresentationTabular fills page
 * grids cell by cell through AddRow.
 */
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Client.Remote3.Ui;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Commons.File;
using MELTELIO.SCADA.Model;
using MELTELIO.SCADA.Remote3.Site;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    /// <summary>
    /// Data report: from the data logger's month files, named as the file download names them
    /// (dataApp.GetDownloadFileName, e.g. 20240100), it counts per plant and per period of
    /// SelInterval the samples logged and the days covered, shown as pages or written as CSV.
    /// </summary>
    public class reportData : reportGenerator
    {
        public reportData(dataApp dataApp, directory directory)
            : base(dataApp, directory)
        {
        }

        /// <summary>
        /// One entry per plant and period, ordered by plant and time.
        /// </summary>
        public List<reportDataItem> ReportDataIts { get; private set; }

        public void Generate(reportDataGet reportDataGet)
        {
            // The base name grows by the report type and date text. The CSV writer later turns it
            // into a file name that does not yet exist.
            sName += reportDataGet.SelType + "_" + GetNameDateTime(reportDataGet);
            Interval interval = reportDataGet.SelInterval.Value;
            // The key is the plant number plus the start of its period, so every row of the same
            // plant and period adds to one count.
            var cntSamples = new Dictionary<(byte, DateTime), uint>();
            // The files are always looked up per month, whatever SelInterval is, because the
            // logger stores one file per month. The period grouping happens per row below.
            foreach (string path in GetFilePaths(reportDataGet, Interval.Month, null, dateTime => dataApp.GetDownloadFileName(Interval.Month, dateTime)))
            {
                using (FileStream fileStream = new(path, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, true))
                {
                    DBase dBase = new DBase(DBaseFormatTolerance.Medium);
                    dBase.ReadStream(fileStream);
                    while (dBase.ReadRow())
                    {
                        byte? idPlant = GetByte(dBase, nameof(dBaseBuffer.PlantNo));
                        // A missing hour, minute or second counts as zero. A missing date leaves
                        // dateTime null, and IsEntryValid then decides what happens to the row.
                        DateTime? dateTime = GetDateTime(dBase, nameof(dBaseBuffer.Date))?.AddHours(GetByte(dBase, nameof(dBaseBuffer.Hour)) ?? 0)
                            .AddMinutes(GetByte(dBase, nameof(dBaseBuffer.Minute)) ?? 0).AddSeconds(GetByte(dBase, nameof(dBaseBuffer.Second)) ?? 0);
                        if (IsEntryValid(reportDataGet, idPlant, dateTime))
                        {
                            var key = (idPlant.Value, GetPeriodStart(dateTime.Value, interval));
                            // GetValueOrDefault returns 0 for a new key, so the first sample of a
                            // period stores 1.
                            cntSamples[key] = cntSamples.GetValueOrDefault(key) + 1;
                        }
                    }
                }
            }

            // Item1 is the plant and Item2 the period start. Each period's exclusive end from
            // GetPeriodEnd is used to count the days it shares with the report range.
            ReportDataIts = cntSamples.OrderBy(item => item.Key.Item1).ThenBy(item => item.Key.Item2).Select(item => new reportDataItem
            {
                objDataLog = new DataLog { bPlantId = item.Key.Item1, DateTime = item.Key.Item2, lCntSamples = item.Value },
                CntDays = GetCntDays(item.Key.Item2, GetPeriodEnd(item.Key.Item2, interval), reportDataGet),
            }).ToList();

            if (reportDataGet.SelPresentation == reportGet.presentation.Csv)
            {
                GeneratePresentationCsv(reportDataGet);
            }
            else
            {
                // The grouped-by-time view re-sorts a copy by time, then plant. ReportDataIts
                // itself stays in plant order, which the CSV uses.
                List<reportDataItem> items = reportDataGet.SelPresentation == reportGet.presentation.TabularGroupedByTime ?
                    ReportDataIts.OrderBy(item => item.objDataLog.DateTime).ThenBy(item => item.objDataLog.bPlantId).ToList() : ReportDataIts;
                GenerateXpsFromReportPage(GeneratePresentationTabular(reportDataGet, items), reportDataGet);
            }
        }

        /// <summary>
        /// Start of the period of the interval that holds dateTime; weeks start on Monday.
        /// Intervals below an hour count per hour.
        /// </summary>
        public static DateTime GetPeriodStart(DateTime dateTime, Interval interval)
        {
            switch (interval)
            {
                case Interval.Year: return new DateTime(dateTime.Year, 1, 1);
                // (Month - 1) / 3 * 3 + 1 rounds down to the quarter's first month. For August, (8
                // - 1) / 3 * 3 + 1 = 7, which gives 1 July.
                case Interval.Quarter: return new DateTime(dateTime.Year, (dateTime.Month - 1) / 3 * 3 + 1, 1);
                case Interval.Month: return new DateTime(dateTime.Year, dateTime.Month, 1);
                // DayOfWeek has Sunday as 0, so (value + 6) % 7 gives the days since Monday. A
                // Wednesday (3) goes back (3 + 6) % 7 = 2 days, and a Sunday goes back 6.
                case Interval.Week: return dateTime.Date.AddDays(-(((int)dateTime.DayOfWeek + 6) % 7));
                case Interval.Day: return dateTime.Date;
                default: return dateTime.Date.AddHours(dateTime.Hour);
            }
        }

        /// <summary>
        /// Returns the exclusive end of the period that starts at start, matching the cases of
        /// GetPeriodStart, including counting per hour for short intervals.
        /// </summary>
        private static DateTime GetPeriodEnd(DateTime start, Interval interval)
        {
            switch (interval)
            {
                case Interval.Year: return start.AddYears(1);
                case Interval.Quarter: return start.AddMonths(3);
                case Interval.Month: return start.AddMonths(1);
                case Interval.Week: return start.AddDays(7);
                case Interval.Day: return start.AddDays(1);
                default: return start.AddHours(1);
            }
        }

        /// <summary>
        /// Calendar days of the period within the report's period, at least one.
        /// </summary>
        private static int GetCntDays(DateTime start, DateTime end, reportGet reportGet)
        {
            DateTime from = start > reportGet.DateTimeFrom.Value ? start : reportGet.DateTimeFrom.Value;
            // One day is added to the date of DateTimeTo so that the last report day counts in
            // full. A monthly period from 1 Jan to 1 Feb, in a report from 10 Jan to 20 Jan, runs
            // to 21 Jan and counts 11 days.
            DateTime to = end < reportGet.DateTimeTo.Value.Date.AddDays(1) ? end : reportGet.DateTimeTo.Value.Date.AddDays(1);
            // Partial days round up, so an hourly period gives ceil(1/24) = 1. The lower bound of
            // 1 also covers a period that does not overlap the report range.
            return Math.Max(1, (int)Math.Ceiling((to - from).TotalDays));
        }

        private string[] GetTxtsHeader() =>
            new[] { "Plant", "Serial no.", "Alias", "Period", "Days", "Samples", "Measurements" }.Select(txt => dataApp.GetTransl(txt)).ToArray();

        private string[] GetTxtsItem(reportGet reportGet, reportDataItem item)
        {
            // A plant without a configured device still gets a row. Its serial number and alias
            // stay null, which shows as empty text in both outputs.
            Device device = reportGet.SelLocation.Value.Value.Devices.GetValueOrDefault(item.objDataLog.bPlantId.Value);
            return new[] { item.objDataLog.bPlantId.ToString(), device?.SerialNumber.ToString(), device?.Alias, item.objDataLog.DateTime?.ToString("g"),
                           item.TxtCntDays, item.objDataLog.lCntSamples?.ToString("N0"), item.TxtMeasurementPerc };
        }

        private void GeneratePresentationCsv(reportDataGet reportDataGet)
        {
            sName = GetFileNameNonExistent(sName, "csv", objDirectory.sPath);
            // The header row and then one row per item are written, each field in double quotes
            // and separated by semicolons. A null field becomes an empty pair of quotes.
            using (StreamWriter streamWriter = new(Path.Combine(objDirectory.sPath, sName) + ".csv", false, System.Text.Encoding.UTF8))
            {
                streamWriter.WriteLine(string.Join(";", GetTxtsHeader().Select(txt => "\"" + txt + "\"")));
                foreach (reportDataItem item in ReportDataIts)
                {
                    streamWriter.WriteLine(string.Join(";", GetTxtsItem(reportDataGet, item).Select(txt => "\"" + txt + "\"")));
                }
            }
            dataApp.Dialog.Show(dataApp.GetTransl("Information"), sName + ".csv " + dataApp.GetTransl("was created."));
        }

        /// <summary>
        /// Landscape pages, the header row repeated at the top of each page.
        /// </summary>
        private List<reportPageTmpl> GeneratePresentationTabular(reportGet reportGet, List<reportDataItem> items)
        {
            pageOrientation = System.Printing.PageOrientation.Landscape;
            var reportPageTmpls = new List<reportPageTmpl>();
            reportPageTmpl reportPageTmpl = null;
            int idxGrid = 0;
            // DefaultIfEmpty yields a single null for an empty list, so the result is still one
            // page holding only the header row.
            foreach (reportDataItem item in items.DefaultIfEmpty())
            {
                // idxGrid counts cells, so dividing it by the column count gives the row in use.
                // In a grid of 7 columns and 30 rows, a new page starts once idxGrid reaches 210.
                if (reportPageTmpl == null || idxGrid / reportPageTmpl.GridContent.ColumnDefinitions.Count >= reportPageTmpl.GridContent.RowDefinitions.Count)
                {
                    reportPageTmpl = new(pageOrientation.Value);
                    reportPageTmpls.Add(reportPageTmpl);
                    idxGrid = 0;
                    AddRow(reportPageTmpl.GridContent, ref idxGrid, GetTxtsHeader(), true);
                }
                // The null item is the placeholder from DefaultIfEmpty and adds no row.
                if (item != null)
                {
                    AddRow(reportPageTmpl.GridContent, ref idxGrid, GetTxtsItem(reportGet, item), false);
                }
            }
            return reportPageTmpls;
        }

        private void AddRow(Grid grid, ref int idxGrid, string[] txts, bool isHeader)
        {
            foreach (string txt in txts)
            {
                // The page grid is expected to contain its TextBlocks already, in row order. Each
                // text takes the next cell, and idxGrid moves on with it.
                TextBlock textBlock = grid.Children[idxGrid++] as TextBlock;
                if (isHeader)
                {
                    SetPropTextBlockHeaderRow(textBlock);
                }
                else
                {
                    textBlock.Margin = ThicknMarginIt;
                    textBlock.Padding = ThicknPaddingIt;
                }
                textBlock.Text = txt;
            }
            // idxGrid is moved to the start of the next grid row, which the page-full check in
            // GeneratePresentationTabular reads.
            SetIdxGridToNextRow(grid, ref idxGrid);
        }
    }
}
