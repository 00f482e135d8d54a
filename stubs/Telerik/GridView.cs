// Stand-in for the unserved UI control library (Telerik UI for WPF): the grid is a WPF DataGrid
// with the columns, descriptors, aggregates, events and CSV export that 001 uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    /// <summary>Base of the grid; owns <c>ItemsSourceProperty</c> through <see cref="ItemsControl"/>.</summary>
    public abstract class DataControl : DataGrid
    {
    }

    /// <summary>The grid as data control.</summary>
    public abstract class GridViewDataControl : DataControl
    {
        /// <summary>Distinct values of the column's member over the shown rows (filtered) or all rows.</summary>
        public IEnumerable GetDistinctValues(GridViewColumn column, bool filter)
        {
            var bound = column as GridViewBoundColumnBase;
            IEnumerable source = filter ? Items : Items.SourceCollection ?? Items;
            return bound?.DataMemberBinding == null
                ? Enumerable.Empty<object>()
                : source.Cast<object>().Where(item => item != CollectionView.NewItemPlaceholder)
                    .Select(item => BindingValue.Get(item, bound.DataMemberBinding)).Distinct().ToList();
        }
    }

    /// <summary>
    /// Grid: a <see cref="DataGrid"/> whose columns are <see cref="GridViewColumn"/>s (auto-generated ones too),
    /// whose rows are <see cref="GridViewRow"/>s and whose cells raise <see cref="GridViewCellBase.CellDoubleClickEvent"/>.
    /// </summary>
    public class RadGridView : GridViewDataControl
    {
        private readonly List<GridViewColumn> columnsGenerated = new List<GridViewColumn>();

        public RadGridView()
        {
            CanUserAddRows = false;
            Columns = new GridViewColumnCollection();
            Columns.CollectionChanged += (sender, evtArgs) => ColumnsSync();
            SortDescriptors = new ObservableCollection<SortDescriptor>();
            SortDescriptors.CollectionChanged += (sender, evtArgs) =>
            {
                Items.SortDescriptions.Clear();
                foreach (SortDescriptor sortDescriptor in SortDescriptors)
                    Items.SortDescriptions.Add(new SortDescription(sortDescriptor.Member, ListSortDirection.Ascending));
            };
            GroupDescriptors = new ObservableCollection<GroupDescriptor>();
            GroupDescriptors.CollectionChanged += (sender, evtArgs) =>
            {
                Items.GroupDescriptions.Clear();
                foreach (GroupDescriptor groupDescriptor in GroupDescriptors)
                    Items.GroupDescriptions.Add(new PropertyGroupDescription(groupDescriptor.Member));
            };
        }

        /// <summary>Columns of the grid (hides the DataGrid's own list, which follows this one).</summary>
        public new GridViewColumnCollection Columns { get; }

        /// <summary>Column groups; the stand-in has none to show.</summary>
        public ObservableCollection<object> ColumnGroups { get; } = new ObservableCollection<object>();

        public ObservableCollection<SortDescriptor> SortDescriptors { get; }

        public ObservableCollection<GroupDescriptor> GroupDescriptors { get; }

        /// <summary>Shows the columns' aggregate results (as the tool tip of their header).</summary>
        public bool ShowColumnFooters { get; set; }

        /// <summary>Template of a row's child content, shown below the selected row.</summary>
        public DataTemplate HierarchyChildTemplate
        {
            get { return RowDetailsTemplate; }
            set { RowDetailsTemplate = value; }
        }

        /// <summary>Row of the grid that holds this grid in its child content.</summary>
        public GridViewRow ParentRow
        {
            get
            {
                DependencyObject parent = this;
                while ((parent = VisualTreeHelper.GetParent(parent)) != null)
                    if (parent is GridViewRow row)
                        return row;
                return null;
            }
        }

        /// <summary>Raised once the rows of a new items source are shown.</summary>
        public event EventHandler DataLoaded;

        /// <summary>Raised by a column filter for its values; the stand-in has no filter pop-up.</summary>
        public event EventHandler<GridViewDistinctValuesLoadingEventArgs> DistinctValuesLoading;

        /// <summary>Raised for each exported cell; the handler may replace the value.</summary>
        public event EventHandler<GridViewElementExportingEventArgs> ElementExporting;

        /// <summary>Selection change with the added and removed items.</summary>
        public new event EventHandler<SelectionChangeEventArgs> SelectionChanged;

        /// <summary>Reads the items source again.</summary>
        public void Rebind()
        {
            Items.Refresh();
            CalculateAggregates();
        }

        /// <summary>Computes each column's aggregate functions over the shown rows.</summary>
        public void CalculateAggregates()
        {
            foreach (GridViewBoundColumnBase column in Columns.OfType<GridViewBoundColumnBase>())
            {
                string results = string.Join(Environment.NewLine, column.AggregateFunctions.Select(function => function.Calculate(Items)));
                column.HeaderStyleUpdate(ShowColumnFooters && results.Length > 0 ? results : null);
            }
        }

        /// <summary>Writes the shown rows of the bound columns in the format asked (CSV), headers first if asked.</summary>
        public void Export(Stream stream, GridViewExportOptions options)
        {
            var columns = base.Columns.OfType<GridViewBoundColumnBase>().Where(column => column.Visibility == Visibility.Visible)
                .OrderBy(column => column.DisplayIndex).ToList();
            using (var writer = new StreamWriter(stream, new UTF8Encoding(true), 4096, true))
            {
                if (options.ShowColumnHeaders)
                    writer.WriteLine(CsvLine(columns.Select(column => BindingValue.Text(column.Header))));
                foreach (object item in Items)
                {
                    if (item == CollectionView.NewItemPlaceholder)
                        continue;
                    writer.WriteLine(CsvLine(columns.Select(column =>
                    {
                        var evtArgs = new GridViewElementExportingEventArgs(ExportElement.Cell, column.GetValueFormatted(item));
                        ElementExporting?.Invoke(this, evtArgs);
                        return Convert.ToString(evtArgs.Value, CultureInfo.CurrentCulture);
                    })));
                }
            }
        }

        private static string CsvLine(IEnumerable<string> cells)
        {
            return string.Join(",", cells.Select(cell => cell == null ? string.Empty
                : cell.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? cell : "\"" + cell.Replace("\"", "\"\"") + "\""));
        }

        /// <summary>The DataGrid's column list follows <see cref="Columns"/>.</summary>
        private void ColumnsSync()
        {
            foreach (GridViewColumn column in base.Columns.OfType<GridViewColumn>().Where(column => !Columns.Contains(column)).ToList())
                base.Columns.Remove(column);
            for (int i = 0; i < Columns.Count; i++)
            {
                Columns[i].HeaderStyleUpdate(null);
                if (!base.Columns.Contains(Columns[i]))
                    base.Columns.Insert(Math.Min(i, base.Columns.Count), Columns[i]);
            }
        }

        protected override void OnAutoGeneratingColumn(DataGridAutoGeneratingColumnEventArgs evtArgs)
        {
            base.OnAutoGeneratingColumn(evtArgs);
            if (evtArgs.Cancel)
                return;
            evtArgs.Cancel = true;
            var column = new GridViewDataColumn { Header = evtArgs.Column.Header, DataMemberBinding = new Binding(evtArgs.PropertyName) };
            columnsGenerated.Add(column);
            Columns.Add(column);
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            foreach (GridViewColumn column in columnsGenerated)
                Columns.Remove(column);
            columnsGenerated.Clear();
            base.OnItemsSourceChanged(oldValue, newValue);
            Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
            {
                CalculateAggregates();
                DataLoaded?.Invoke(this, EventArgs.Empty);
            }));
        }

        /// <summary>
        /// A view that cannot edit its items (a dictionary or other source without index) is not edited:
        /// DataGrid would throw when it opens the row's edit.
        /// </summary>
        protected override void OnBeginningEdit(DataGridBeginningEditEventArgs evtArgs)
        {
            evtArgs.Cancel |= !(CollectionViewSource.GetDefaultView(ItemsSource) is IEditableCollectionView);
            base.OnBeginningEdit(evtArgs);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs evtArgs)
        {
            base.OnSelectionChanged(evtArgs);
            SelectionChanged?.Invoke(this, new SelectionChangeEventArgs(evtArgs.AddedItems, evtArgs.RemovedItems));
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new GridViewRow();
        }
    }

    /// <summary>Columns of a <see cref="RadGridView"/>.</summary>
    public class GridViewColumnCollection : ObservableCollection<GridViewColumn>
    {
        /// <summary>Column of the unique name, else the column whose member path is that name.</summary>
        public GridViewColumn this[string uniqueName]
        {
            get { return this.FirstOrDefault(column => column.UniqueName == uniqueName) ?? this.FirstOrDefault(column => (column as GridViewBoundColumnBase)?.DataMemberBinding?.Path?.Path == uniqueName); }
        }

        public void AddRange(IEnumerable<GridViewColumn> columns)
        {
            foreach (GridViewColumn column in columns)
                Add(column);
        }
    }

    /// <summary>
    /// Grid column: a template column whose cells are <see cref="GridViewCell"/>s holding the cell template's
    /// content (or the bound value, for data columns).
    /// </summary>
    public class GridViewColumn : DataGridTemplateColumn
    {
        public static readonly DependencyProperty TagProperty =
            DependencyProperty.Register("Tag", typeof(object), typeof(GridViewColumn));

        public object Tag
        {
            get { return GetValue(TagProperty); }
            set { SetValue(TagProperty, value); }
        }

        public TextAlignment TextAlignment { get; set; }

        public string UniqueName { get; set; }

        public bool IsSortable
        {
            get { return CanUserSort; }
            set { CanUserSort = value; }
        }

        /// <summary>Template of the tool tip of each cell, bound to the row's item.</summary>
        public DataTemplate ToolTipTemplate { get; set; }

        /// <summary>Style of the header cell (its setters, with those it is based on, style the header).</summary>
        public Style HeaderCellStyle { get; set; }

        public BindingExpressionBase SetBinding(DependencyProperty dependencyProperty, BindingBase binding)
        {
            return BindingOperations.SetBinding(this, dependencyProperty, binding);
        }

        /// <summary>Applies <see cref="HeaderCellStyle"/> and the aggregate results (tool tip) to the header.</summary>
        internal void HeaderStyleUpdate(string aggregateResults)
        {
            var setters = new Dictionary<DependencyProperty, Setter>();
            var styles = new List<Style>();
            for (Style style = HeaderCellStyle; style != null; style = style.BasedOn)
                styles.Insert(0, style);
            foreach (Setter setter in styles.SelectMany(style => style.Setters.OfType<Setter>()))
                setters[setter.Property] = new Setter(setter.Property, setter.Value);
            if (aggregateResults != null)
                setters[FrameworkElement.ToolTipProperty] = new Setter(FrameworkElement.ToolTipProperty, aggregateResults);
            if (setters.Count == 0)
            {
                ClearValue(HeaderStyleProperty);
                return;
            }
            var headerStyle = new Style(typeof(DataGridColumnHeader));
            foreach (Setter setter in setters.Values)
                headerStyle.Setters.Add(setter);
            HeaderStyle = headerStyle;
        }

        /// <summary>Content of a cell without cell template.</summary>
        internal virtual FrameworkElement GenerateContent(object dataItem)
        {
            return null;
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var gridViewCell = new GridViewCell
            {
                Content = CellTemplate != null || CellTemplateSelector != null ? base.GenerateElement(cell, dataItem) : GenerateContent(dataItem),
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                Focusable = false
            };
            if (ToolTipTemplate != null)
                gridViewCell.ToolTip = new ContentControl { Content = dataItem, ContentTemplate = ToolTipTemplate };
            return gridViewCell;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            return GenerateElement(cell, dataItem);
        }
    }

    /// <summary>Column bound to a member of the row's item.</summary>
    public class GridViewBoundColumnBase : GridViewColumn
    {
        public static readonly DependencyProperty DataFormatStringProperty =
            DependencyProperty.Register("DataFormatString", typeof(string), typeof(GridViewBoundColumnBase));

        private Binding dataMemberBinding;

        /// <summary>Binding of the cell value; its path is also the sort member.</summary>
        public Binding DataMemberBinding
        {
            get { return dataMemberBinding; }
            set
            {
                dataMemberBinding = value;
                SortMemberPath = value?.Path?.Path;
            }
        }

        /// <summary>Format of the value ("{0:N2}" or "N2").</summary>
        public string DataFormatString
        {
            get { return (string)GetValue(DataFormatStringProperty); }
            set { SetValue(DataFormatStringProperty, value); }
        }

        public Collection<EnumerableSelectorAggregateFunction> AggregateFunctions { get; } = new Collection<EnumerableSelectorAggregateFunction>();

        /// <summary>Cell value of the item, formatted as shown.</summary>
        internal object GetValueFormatted(object item)
        {
            return DataMemberBinding == null ? null
                : BindingValue.Format(BindingValue.Get(item, DataMemberBinding), DataFormatString ?? DataMemberBinding.StringFormat);
        }

        internal override FrameworkElement GenerateContent(object dataItem)
        {
            var textBlock = new TextBlock { TextAlignment = TextAlignment };
            if (DataMemberBinding != null)
            {
                string format = DataFormatString ?? DataMemberBinding.StringFormat;
                textBlock.SetBinding(TextBlock.TextProperty, new Binding
                {
                    Path = DataMemberBinding.Path,
                    Converter = DataMemberBinding.Converter,
                    ConverterParameter = DataMemberBinding.ConverterParameter,
                    StringFormat = string.IsNullOrEmpty(format) || format.Contains("{0") ? format : "{0:" + format + "}",
                    Mode = BindingMode.OneWay
                });
            }
            return textBlock;
        }

        /// <summary>
        /// Editor of a cell: a text box that sets the member as it is typed; a member that cannot be set
        /// (no setter, or a path that does not resolve) stays as shown.
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            string path = DataMemberBinding?.Path?.Path ?? "";
            int idxDot = path.LastIndexOf('.');
            object owner = idxDot < 0 ? dataItem : BindingValue.Get(dataItem, path.Substring(0, idxDot));
            if (owner == null || TypeDescriptor.GetProperties(owner).Find(path.Substring(idxDot + 1), false)?.IsReadOnly != false)
                return base.GenerateEditingElement(cell, dataItem);
            var textBox = new TextBox { TextAlignment = TextAlignment };
            textBox.SetBinding(TextBox.TextProperty, new Binding
            {
                Path = DataMemberBinding.Path,
                Converter = DataMemberBinding.Converter,
                ConverterParameter = DataMemberBinding.ConverterParameter,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            });
            return textBox;
        }

        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            (editingElement as TextBox)?.Focus();
            return base.PrepareCellForEdit(editingElement, editingEventArgs);
        }
    }

    /// <summary>Data column of the grid.</summary>
    public class GridViewDataColumn : GridViewBoundColumnBase
    {
    }

    public class GridViewExportOptions
    {
        public ExportFormat Format { get; set; }

        public bool ShowColumnHeaders { get; set; }
    }

    public enum ExportFormat
    {
        Csv
    }

    public enum ExportElement
    {
        Cell,
        GroupIndentCell
    }

    public class GridViewElementExportingEventArgs : EventArgs
    {
        internal GridViewElementExportingEventArgs(ExportElement element, object value)
        {
            Element = element;
            Value = value;
        }

        public ExportElement Element { get; }

        public object Value { get; set; }
    }

    public class GridViewDistinctValuesLoadingEventArgs : EventArgs
    {
        public GridViewColumn Column { get; }

        public IEnumerable ItemsSource { get; set; }
    }

    public class SelectionChangeEventArgs : EventArgs
    {
        internal SelectionChangeEventArgs(IList addedItems, IList removedItems)
        {
            AddedItems = addedItems;
            RemovedItems = removedItems;
        }

        public IList AddedItems { get; }

        public IList RemovedItems { get; }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    /// <summary>Host of a cell's content; a double click raises <see cref="CellDoubleClickEvent"/>.</summary>
    public abstract class GridViewCellBase : ContentControl
    {
        public static readonly RoutedEvent CellDoubleClickEvent = EventManager.RegisterRoutedEvent(
            "CellDoubleClick", RoutingStrategy.Bubble, typeof(EventHandler<RadRoutedEventArgs>), typeof(GridViewCellBase));

        protected override void OnMouseDoubleClick(MouseButtonEventArgs evtArgs)
        {
            base.OnMouseDoubleClick(evtArgs);
            RaiseEvent(new RadRoutedEventArgs(CellDoubleClickEvent, this));
        }
    }

    public class GridViewCell : GridViewCellBase
    {
    }

    public class GridViewRow : DataGridRow
    {
    }

    public class GridViewHeaderCell : DataGridColumnHeader
    {
    }
}
