using MELTELIO.SCADA.Client.Remote3.Ui;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Commons.File;
using MELTELIO.SCADA.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Xps.Packaging;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    /// <summary>
    /// Base of the reports read from downloaded dBase files: finds the files of the period, reads
    /// typed fields of a row, checks rows against the selection and lays out printable pages.
    /// Files are named prefix + period: yyyyMM for months, yyyy for years, yyyyMMdd for days
    /// (e.g. pes202401.dbf), in the report directory, unless the report names them itself.
    /// </summary>
    public class reportGenerator : report
    {
        /// <summary>
        /// Column names of the event and data files.
        /// </summary>
        protected class dBaseBuffer
        {
            public DateTime? Date { get; set; }
            public byte? Hour { get; set; }
            public byte? Minute { get; set; }
            public byte? Second { get; set; }
            public byte? PlantNo { get; set; }
            public ushort? State { get; set; }
            public ushort? SubState { get; set; }
            public bool? FaultMsg { get; set; }
            public ushort? Warn { get; set; }
            public ushort? SubWarn { get; set; }
            public bool? WarnMsg { get; set; }
            public double? Value0 { get; set; }
        }

        public const string EXTENSION_FILE = "dbf";

        public reportGenerator(dataApp dataApp, directory directory)
            : base(dataApp, directory)
        {
        }

        /// <summary>
        /// Names of the files of the period that are not in the directory; null when none is missing.
        /// </summary>
        public List<string> FilesMissing { get; set; }

        protected Thickness ThicknMarginIt { get; } = new Thickness(0);

        protected Thickness ThicknPaddingIt { get; } = new Thickness(4, 1, 4, 1);

        /// <summary>
        /// The paths of the existing files from DateTimeFrom to DateTimeTo, one per month, year or
        /// day of interval, named by getFileName from the period's start if given; the others go to
        /// FilesMissing.
        /// </summary>
        protected List<string> GetFilePaths(reportGet reportGet, Interval interval, string prefix, Func<DateTime, string> getFileName = null)
        {
            var paths = new List<string>();
            DateTime dateTime = reportGet.DateTimeFrom.Value.Date;
            string format;
            switch (interval)
            {
                case Interval.Year:
                    dateTime = new DateTime(dateTime.Year, 1, 1);
                    format = "yyyy";
                    break;
                case Interval.Month:
                    dateTime = new DateTime(dateTime.Year, dateTime.Month, 1);
                    format = "yyyyMM";
                    break;
                default:
                    format = "yyyyMMdd";
                    break;
            }
            while (dateTime <= reportGet.DateTimeTo.Value)
            {
                string fileName = getFileName?.Invoke(dateTime) ?? prefix + dateTime.ToString(format, CultureInfo.InvariantCulture) + "." + EXTENSION_FILE;
                string path = Path.Combine(objDirectory.sPath, fileName);
                if (File.Exists(path))
                {
                    paths.Add(path);
                }
                else
                {
                    (FilesMissing ??= new List<string>()).Add(fileName);
                }
                dateTime = interval == Interval.Year ? dateTime.AddYears(1) : interval == Interval.Month ? dateTime.AddMonths(1) : dateTime.AddDays(1);
            }
            return paths;
        }

        /// <summary>
        /// Location and period for the report name, e.g. "4711_20240101-20240131".
        /// </summary>
        protected string GetNameDateTime(reportGet reportGet) =>
            reportGet.SelLocation.Value.Key + "_" + reportGet.DateTimeFrom.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "-" + reportGet.DateTimeTo.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture);

        /// <summary>
        /// A row counts when its plant is selected and its time lies within the period, its last
        /// day included (the date picker gives that day's midnight).
        /// </summary>
        protected bool IsEntryValid(reportGet reportGet, byte? idPlant, DateTime? dateTime) =>
            idPlant.HasValue && reportGet.objSelPlants.ContainsKey(idPlant.Value) &&
            dateTime.HasValue && dateTime.Value >= reportGet.DateTimeFrom.Value && dateTime.Value < reportGet.DateTimeTo.Value.Date.AddDays(1);

        protected byte? GetByte(DBase dBase, string column) => (byte?)GetNumber(dBase, column);

        protected ushort? GetUshort(DBase dBase, string column) => (ushort?)GetNumber(dBase, column);

        protected double? GetDouble(DBase dBase, string column) => GetNumber(dBase, column);

        protected DateTime? GetDateTime(DBase dBase, string column) => dBase.GetData(column, true) as DateTime?;

        /// <summary>
        /// A logical field as it is; a number counts as true when not zero.
        /// </summary>
        protected bool? GetBool(DBase dBase, string column)
        {
            object data = dBase.GetData(column, true);
            return data is bool value ? value : GetNumber(dBase, column) is double number ? number != 0 : null;
        }

        /// <summary>
        /// A numeric or text field as number, null when empty.
        /// </summary>
        private double? GetNumber(DBase dBase, string column)
        {
            object data = dBase.GetData(column, true);
            if (data is string text)
            {
                return double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double value) ? value : null;
            }
            return data == null || data is bool || data is DateTime ? null : Convert.ToDouble(data, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// name, or name_1, name_2, ... when a file name.extension exists in the directory.
        /// </summary>
        protected string GetFileNameNonExistent(string name, string extension, string directory)
        {
            string nameFree = name;
            for (int i = 1; File.Exists(Path.Combine(directory, nameFree + "." + extension)); i++)
            {
                nameFree = name + "_" + i;
            }
            return nameFree;
        }

        /// <summary>
        /// Moves the cell index to the first cell of the next grid row.
        /// </summary>
        protected void SetIdxGridToNextRow(Grid grid, ref int idxGrid)
        {
            int cntColumns = grid.ColumnDefinitions.Count;
            idxGrid = (idxGrid / cntColumns + 1) * cntColumns;
        }

        protected void SetPropTextBlockHeaderRow(TextBlock textBlock)
        {
            textBlock.FontWeight = FontWeights.Bold;
            textBlock.Margin = ThicknMarginIt;
            textBlock.Padding = ThicknPaddingIt;
        }

        /// <summary>
        /// Writes the pages to sName.xps in the report directory (a free name is taken; the PDF
        /// export converts that file) and shows them as the report's document.
        /// </summary>
        protected void GenerateXpsFromReportPage(List<reportPageTmpl> reportPageTmpls, reportGet reportGet)
        {
            bool isLandscape = pageOrientation == System.Printing.PageOrientation.Landscape;
            Size size = isLandscape ? new Size(1122.5, 793.7) : new Size(793.7, 1122.5);
            var fixedDocument = new FixedDocument();
            fixedDocument.DocumentPaginator.PageSize = size;
            foreach (reportPageTmpl reportPageTmpl in reportPageTmpls)
            {
                var fixedPage = new FixedPage { Width = size.Width, Height = size.Height };
                reportPageTmpl.Width = size.Width;
                reportPageTmpl.Height = size.Height;
                fixedPage.Children.Add(reportPageTmpl);
                fixedPage.Measure(size);
                fixedPage.Arrange(new Rect(size));
                var pageContent = new PageContent();
                ((System.Windows.Markup.IAddChild)pageContent).AddChild(fixedPage);
                fixedDocument.Pages.Add(pageContent);
            }
            sName = GetFileNameNonExistent(sName, "xps", objDirectory.sPath);
            string path = Path.Combine(objDirectory.sPath, sName + ".xps");
            using (var xpsDocument = new XpsDocument(path, FileAccess.ReadWrite))
            {
                XpsDocument.CreateXpsDocumentWriter(xpsDocument).Write(fixedDocument);
            }
            var documentReference = new DocumentReference();
            documentReference.SetDocument(fixedDocument);
            var fixedDocumentSequence = new FixedDocumentSequence();
            fixedDocumentSequence.References.Add(documentReference);
            FixedDocSeq = fixedDocumentSequence;
        }
    }
}
