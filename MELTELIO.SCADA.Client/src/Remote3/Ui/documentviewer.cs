/*
 * Shows documents in a DocumentViewer and replaces its print command with a custom print flow. The
 * flow opens a PrintDialog that is preset to the default local queue and its default ticket, and
 * applies PageOrientation when one is set. If the user picks a page range, the document's
 * paginator is wrapped in pageRangeDocPaginator, which exposes only those pages. The print job is
 * named after the report held in DataContext, and print failures are shown in the application's
 * dialog.
 */
using System;
using System.Linq;
using System.Windows;
using System.Printing;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Runtime.CompilerServices;
using MELTELIO.SCADA.Client.Remote3.Data;
using System.Windows.Xps.Serialization;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Displays documents, like reports, in a viewer
    /// , which allows for paging and zooming of the content.
    /// </summary>
    public partial class documentViewer : DocumentViewer
    {
        /// <summary>
        /// Wraps another paginator and exposes only the pages from PageFrom to PageTo. The range is
        /// 1-based and inclusive, and it maps onto the 0-based pages of the wrapped paginator.
        /// </summary>
        private class pageRangeDocPaginator : DocumentPaginator
        {
            public pageRangeDocPaginator(DocumentPaginator objDocPaginator, PageRange objPageRange)
            {
                // PageRange is a struct, so this clamps the copy that is stored next. For example,
                // a range of 3–10 on a 6-page document becomes 3–6.
                objPageRange.PageTo = Math.Min(objPageRange.PageTo, objDocPaginator.PageCount);
                this.objPageRange = objPageRange;
                this.objDocPaginator = objDocPaginator;
            }
            private PageRange objPageRange { get; set; }
            private DocumentPaginator objDocPaginator { get; set; }
            public override DocumentPage GetPage(int iPageNumber)
            {
                // The incoming 0-based index is shifted by PageFrom - 1. With PageFrom 3, page 0
                // maps to wrapped page 2, which is the third page.
                return objDocPaginator.GetPage(this.objPageRange.PageFrom - 1 + iPageNumber);
            }
            public override bool IsPageCountValid { get { return true; } }
            /// <summary>
            /// The range is inclusive, so 3 to 6 gives 4 pages.
            /// </summary>
            public override int PageCount { get { return this.objPageRange.PageTo - this.objPageRange.PageFrom + 1; } }
            public override Size PageSize { get { return objDocPaginator.PageSize; } set { objDocPaginator.PageSize = value; } }
            public override IDocumentPaginatorSource Source { get { return objDocPaginator.Source; } }
        }
        /// <summary>
        /// Nullable, so leaving it as null keeps the orientation from the printer's default ticket.
        /// </summary>
        public static readonly DependencyProperty PageOrientationProperty = DependencyProperty.Register("PageOrientation", typeof(PageOrientation?), typeof(documentViewer));

        public PageOrientation? PageOrientation
        {
            get { return (PageOrientation?)GetValue(PageOrientationProperty); }
            set { SetValue(PageOrientationProperty, value); }
        }

        /// <summary>
        /// Sets up <see cref="documentViewer"/>.
        /// </summary>
        public documentViewer()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Overrides <seealso cref="DocumentViewer.OnPrintCommand"/> to handle printing the document.
        /// </summary>
        protected override void OnPrintCommand()
        {
            PrintDialog printDialog = new PrintDialog { UserPageRangeEnabled = true };
            // The queue and ticket are preset before the orientation is applied, so only the
            // orientation differs from the printer's defaults.
            printDialog.PrintQueue = System.Printing.LocalPrintServer.GetDefaultPrintQueue();
            printDialog.PrintTicket = printDialog.PrintQueue.DefaultPrintTicket;
            if (this.PageOrientation != null)
            {
                printDialog.PrintTicket.PageOrientation = (PageOrientation)this.PageOrientation;
            }

            if (printDialog.ShowDialog() == true)
            {
                // The wrapper is used only when the user chose UserPages. Any other selection
                // prints the full paginator.
                var paginator = printDialog.PageRangeSelection == PageRangeSelection.UserPages ? new pageRangeDocPaginator(this.Document.DocumentPaginator, printDialog.PageRange) : this.Document.DocumentPaginator;
                try
                {
                    // DataContext is expected to be a report, and its sName is used as the print
                    // job's description.
                    printDialog.PrintDocument(paginator, (this.DataContext as report).sName);
                }
                catch (Exception exception)
                {
                    // Printing errors are shown to the user with a translated "Error" title and
                    // the exception message, instead of being rethrown.
                    var dataApp = (Application.Current as applicationRemote).DataApp;
                    dataApp.Dialog.Show(dataApp.GetTransl("Error"), exception.Message);
                }
            }
        }
    }
}
