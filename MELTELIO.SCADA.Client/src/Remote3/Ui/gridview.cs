using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Client.Remote3.Ui;
using MELTELIO.SCADA.Commons.LogWrapper;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Extends <see cref="RadGridView"/> with the ability to export items filtered with a customized filter.
    /// </summary>
    public class GridView : RadGridView
    {/// <summary>
     /// Sets up <see cref="GridView"/>.
     /// </summary>
        public GridView()
        {
            // Both handlers are attached once per instance and are never detached.
            this.DistinctValuesLoading += this.GdVwExportDistinctValuesLoading;
            this.ElementExporting += this.GdVwElementExporting;
        }
        /// <summary>
        /// Holds an export file path. This class does not read it itself.
        /// </summary>
        public static readonly DependencyProperty PathFileExportDataProperty = DependencyProperty.Register("PathFileExportData", typeof(string), typeof(GridView));

        ///<summary>
        /// Handles when to load the distinct values e.g. when a column's filter is opened.
        ///</summary>
        ///<param name="sender">Object that triggered the event.</param>
        ///<param name="eventArgs">Arguments related to the event.</param>
        private void GdVwExportDistinctValuesLoading(object sender, GridViewDistinctValuesLoadingEventArgs eventArgs)
        {
            // Null values are left out, so the filter list offers no empty entry.
            eventArgs.ItemsSource = (sender as RadGridView).GetDistinctValues(eventArgs.Column, false).OfType<object>().Where(value => value != null);
        }

        ///<summary>
        /// Handles when a cell is exported.
        ///</summary>
        ///<param name="sender">Object that triggered the event.</param>
        ///<param name="gdVwElExportEvtArgs">Arguments that relate to this instance of <see cref="GridViewElementExportingEventArgs"/>.</param>
        private void GdVwElementExporting(object sender, GridViewElementExportingEventArgs gdVwElExportEvtArgs)
        {
            switch (gdVwElExportEvtArgs.Element)
            {
                case Telerik.Windows.Controls.ExportElement.Cell:
                    // A cell showing a visual element exports its string Tag when it has one.
                    // Otherwise the element is passed through unchanged.
                    if (gdVwElExportEvtArgs.Value is FrameworkElement)
                    {
                        FrameworkElement frmwrkEl = gdVwElExportEvtArgs.Value as FrameworkElement;
                        if (frmwrkEl.Tag is string)
                        {
                            gdVwElExportEvtArgs.Value = frmwrkEl.Tag;
                        }
                    }
                    // Rich-text cells are flattened into plain text from their runs.
                    if (gdVwElExportEvtArgs.Value is Span)
                    {
                        gdVwElExportEvtArgs.Value = GetText(gdVwElExportEvtArgs.Value as Span);
                    }
                    break;
                case Telerik.Windows.Controls.ExportElement.GroupIndentCell:
                    double numericValue;
                    // Numeric text is exported as a number, so spreadsheet targets get numeric
                    // cells. Non-numeric text stays as it is.
                    if (gdVwElExportEvtArgs.Value != null && double.TryParse(gdVwElExportEvtArgs.Value.ToString(), out numericValue))
                    {
                        gdVwElExportEvtArgs.Value = numericValue;
                    }
                    break;
                default:
                    break;
            }
        }
        private string GetText(Span span)
        {
            // Returns null for a span with no runs, because concatenation starts from null.
            string text = null;
            foreach (Inline inline in span.Inlines)
            {
                if (inline is Run)
                {
                    text += (inline as Run).Text;
                }
                if (inline is Span)
                {
                    // Recurses into nested spans, keeping text in document order. Line breaks and
                    // other inline types are dropped.
                    text += GetText(inline as Span);
                }
            }
            return text;
        }
        public string PathFileExportData { get { return (string)GetValue(PathFileExportDataProperty); } set { this.SetValue(PathFileExportDataProperty, value); } }
    }
}
