using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Commons.LogWrapper;
using MELTELIO.SCADA.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// <see cref="RadGridView"/> showing the columns calculated at run time with <see cref="DescColumn"/>s.
    /// </summary>
    public class GdVwDynColumn : RadGridView
    {
        public static readonly DependencyProperty DescColumnsProperty = DependencyProperty.Register("DescColumns", typeof(IEnumerable<DescColumn>), typeof(GdVwDynColumn));

        /// <summary>
        /// Sets up <see cref="RadGridView"/>.
        /// </summary>
        public GdVwDynColumn() : base()
        {
            // Listens through the property descriptor because no change callback was passed to
            // Register. Each instance adds its own handler.
            DependencyPropertyDescriptor.FromProperty(DescColumnsProperty, typeof(GdVwDynColumn)).AddValueChanged(this, DescColumnsChanged);
        }

        /// <summary>
        /// Gets or sets <see cref="DescColumn"/>s.
        /// </summary>
        public IEnumerable<DescColumn> DescColumns { get { return (IEnumerable<DescColumn>)base.GetValue(DescColumnsProperty); } set { base.SetValue(DescColumnsProperty, value); } }

        /// <summary>
        /// Gets or sets prefix of path to data set.
        /// </summary>
        public string PathPre { get; set; }
        /// <summary>
        /// Gets or sets sufix of path to to data set.
        /// </summary>
        public string PathValue { get; set; }
        /// <summary>
        /// Gets or sets sufix of path to to data set tool tip.
        /// </summary>
        public string PathToolTip { get; set; }
        /// <summary>
        /// Gets or sets the culture-specific string formatting to apply to <see cref="Binding.StringFormat"/> of <see cref="Binding"/> of the value.
        /// </summary>
        public string StringFormatValue { get; set; }
        /// <summary>
        /// Gets or sets the culture-specific string formatting to apply to <see cref="Binding.StringFormat"/> of <see cref="Binding"/> of the tool tip.
        /// </summary>
        public string StringFormatToolTip { get; set; }
        /// <summary>
        /// Gets or sets <see cref="IValueConverter"/> to convert the path value.
        /// </summary>
        public IValueConverter ConverterValue { get; set; }
        /// <summary>
        /// Gets or sets width of columns.
        /// </summary>
        public double? WidthColumn { get; set; }

        ///<summary>
        /// Handles update of <see cref="DescColumns"/>.
        /// </summary>
        ///<param name="sender">Object that triggered the event.</param>
        ///<param name="evtArgs">Arguments that relate to the event.</param>
        private void DescColumnsChanged(object sender, EventArgs evtArgs)
        {
            // Columns with a Tag set are kept. All other columns are treated as generated and
            // rebuilt on every change.
            List<Telerik.Windows.Controls.GridViewColumn> columns = base.Columns.Cast<Telerik.Windows.Controls.GridViewColumn>().Where(column => column.Tag != null).ToList();
            base.Columns.Clear();
            base.Columns.AddRange(columns);
            if (DescColumns != null)
            {
                // Sorted by display index, so columns are appended in ascending IdxDisplay or
                // source-position order.
                var columnsToDisp = new SortedDictionary<ushort, GridViewDataColumn>();
                // Counts every described column, including skipped ones, so bindings always use
                // the column's position in DescColumns.
                ushort idx = 0;
                foreach (DescColumn columnDesc in DescColumns)
                {
                    if (!string.IsNullOrEmpty(columnDesc.Header.ToString()))
                    {
                        DataTemplate toolTip = null;
                        if (this.PathToolTip != null)
                        {
                            FrameworkElementFactory textBlock = new FrameworkElementFactory(typeof(TextBlock));
                            // The path is PathPre + "[idx]" + PathToolTip. For example, "Values" +
                            // "[2]" + ".Tip" gives "Values[2].Tip".
                            textBlock.SetBinding(TextBlock.TextProperty, new Binding(this.PathPre + string.Format("[{0}]" + PathToolTip, idx)) { StringFormat = StringFormatToolTip });
                            toolTip = new DataTemplate() { VisualTree = textBlock };
                            // Sealing freezes the template before it is assigned.
                            toolTip.Seal();
                        }
                        var gridViewDataColumn = new GridViewDataColumn() { Header = columnDesc.Header, DataMemberBinding = new Binding(this.PathPre + string.Format("[{0}]" + this.PathValue, idx)) { StringFormat = this.StringFormatValue, Converter = ConverterValue }, TextAlignment = TextAlignment.Right, ToolTipTemplate = toolTip };
                        if (this.WidthColumn != null)
                        {
                            gridViewDataColumn.Width = (double)this.WidthColumn;
                        }
                        if (columnDesc.IdxDisplay != null)
                        {
                            // If two columns claim the same display index, the first wins and the
                            // later one is logged and dropped.
                            if(!columnsToDisp.ContainsKey((ushort)columnDesc.IdxDisplay))
                            {
                                columnsToDisp.Add((ushort)columnDesc.IdxDisplay, gridViewDataColumn);
                            }
                            else
                            {
                                Logger.LogWriter.Log(LogLevel.ERROR, "The display index is already used.");
                            }
                        }
                        else
                        {
                            // Without IdxDisplay, the position is used as the key. If it
                            // collides with an explicit IdxDisplay added earlier, it is logged and dropped.
                            if (!columnsToDisp.ContainsKey(idx))
                            {
                                columnsToDisp.Add(idx, gridViewDataColumn);
                            }
                            else
                            {
                                Logger.LogWriter.Log(LogLevel.ERROR, "The display index is already used.");
                            }
                        }
                    }
                    // Incremented even for skipped columns, so the data index stays aligned with
                    // the source list.
                    idx++;
                }
                base.Columns.AddRange(columnsToDisp.Values);
            }
        }
    }
}
