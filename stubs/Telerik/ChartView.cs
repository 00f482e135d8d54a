// Stand-in for the unserved UI control library (Telerik UI for WPF): a plain cartesian chart that
// draws its series as lines, scatter lines or bars on its axes, with the members 001 uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Charting;
using Telerik.Windows.Controls.ChartView;

namespace Telerik.Charting
{
    /// <summary>
    /// Only Second is defined in this stub; Telerik's TimeInterval also has other units such as
    /// Minute, Hour, Day, Month and Year.
    /// </summary>
    public enum TimeInterval
    {
        Second
    }

    public enum AxisSmartLabelsMode
    {
        SmartStep
    }

    public enum AxisHorizontalLocation
    {
        Left,
        Right
    }
}

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Chart: a panel holding its axes and series; each series draws itself in the plot area on the
    /// ranges of the horizontal axis and of its vertical axis (set range, else the data's).
    /// </summary>
    public class RadCartesianChart : Panel
    {
        private const double AxisWidth = 48, AxisHeight = 20;
        private CartesianAxis horizontalAxis, verticalAxis;

        public RadCartesianChart()
        {
            ClipToBounds = true;
            Series = new ObservableCollection<CartesianSeries>();
            Series.CollectionChanged += (sender, evtArgs) => Sync();
        }

        public ObservableCollection<CartesianSeries> Series { get; }

        public CartesianAxis HorizontalAxis
        {
            get { return horizontalAxis; }
            set { horizontalAxis = value; Sync(); }
        }

        public CartesianAxis VerticalAxis
        {
            get { return verticalAxis; }
            set { verticalAxis = value; Sync(); }
        }

        /// <summary>Puts the axes and series into the panel.</summary>
        internal void Sync()
        {
            Children.Clear();
            IEnumerable<UIElement> elements = new UIElement[] { horizontalAxis, verticalAxis }.Concat(Series)
                .Concat(Series.Select(series => series.VerticalAxis));
            foreach (UIElement element in elements)
                if (element != null && !Children.Contains(element) && VisualTreeHelper.GetParent(element) == null)
                    Children.Add(element);
            Refresh();
        }

        /// <summary>Draws all axes and series again.</summary>
        internal void Refresh()
        {
            InvalidateArrange();
            foreach (UIElement child in Children)
                child.InvalidateVisual();
        }

        internal (double Min, double Max) RangeX()
        {
            if (horizontalAxis is DateTimeContinuousAxis axisTime && axisTime.Maximum > axisTime.Minimum)
                return (axisTime.Minimum.Ticks, axisTime.Maximum.Ticks);
            return Range(Series.SelectMany(series => series.Points()).Select(point => point.X), double.NaN, double.NaN);
        }

        internal (double Min, double Max) RangeY(CartesianAxis axis)
        {
            var axisLinear = axis as LinearAxis;
            return Range(Series.Where(series => (series.VerticalAxis ?? verticalAxis) == axis).SelectMany(series => series.Points())
                .Select(point => point.Y), axisLinear?.Minimum ?? double.NaN, axisLinear?.Maximum ?? double.NaN);
        }

        private static (double Min, double Max) Range(IEnumerable<double> values, double min, double max)
        {
            List<double> valid = values.Where(value => !double.IsNaN(value) && !double.IsInfinity(value)).ToList();
            if (double.IsNaN(min))
                min = valid.Count > 0 ? valid.Min() : 0;
            if (double.IsNaN(max))
                max = valid.Count > 0 ? valid.Max() : 1;
            return max > min ? (min, max) : (min - 1, min + 1);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement child in Children)
                child.Measure(availableSize);
            return new Size(double.IsInfinity(availableSize.Width) ? 0 : availableSize.Width,
                double.IsInfinity(availableSize.Height) ? 0 : availableSize.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            List<CartesianAxis> axesVertical = Children.OfType<CartesianAxis>().Where(axis => axis != horizontalAxis).ToList();
            double left = axesVertical.Any(axis => axis.HorizontalLocation == AxisHorizontalLocation.Left) ? AxisWidth : 0;
            double right = axesVertical.Any(axis => axis.HorizontalLocation == AxisHorizontalLocation.Right) ? AxisWidth : 0;
            double bottom = horizontalAxis != null ? AxisHeight : 0;
            var plot = new Rect(left, 0, Math.Max(0, finalSize.Width - left - right), Math.Max(0, finalSize.Height - bottom));
            foreach (UIElement child in Children)
            {
                if (child == horizontalAxis)
                    child.Arrange(new Rect(plot.Left, plot.Bottom, plot.Width, bottom));
                else if (child is CartesianAxis axis)
                    child.Arrange(new Rect(axis.HorizontalLocation == AxisHorizontalLocation.Left ? 0 : plot.Right, 0, AxisWidth, plot.Height));
                else
                    child.Arrange(plot);
            }
            return finalSize;
        }
    }
}

namespace Telerik.Windows.Controls.ChartView
{
    /// <summary>Series: the points of its items source, read through its data point bindings.</summary>
    public abstract class ChartSeries : FrameworkElement
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable), typeof(ChartSeries), new PropertyMetadata(null, ItemsSourceChanged));

        /// <summary>
        /// Only stored in this stub: no legend is built from it. In Telerik these settings put the
        /// series into the chart's legend items.
        /// </summary>
        public SeriesLegendSettings LegendSettings { get; set; }

        internal RadCartesianChart Chart => VisualTreeHelper.GetParent(this) as RadCartesianChart;

        internal IEnumerable ItemsSource => (IEnumerable)GetValue(ItemsSourceProperty);

        /// <summary>Points in data units; Y is NaN where an item has no value.</summary>
        internal abstract IEnumerable<Point> Points();

        internal void Changed(object sender = null, EventArgs evtArgs = null)
        {
            Chart?.Refresh();
        }

        internal static double ToDouble(object value, double fallback)
        {
            try
            {
                return value is DateTime dateTime ? dateTime.Ticks : value == null ? fallback : Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException)
            {
                return fallback;
            }
        }

        internal static object Read(DataPointBinding binding, object item)
        {
            try
            {
                return binding?.GetValue(item);
            }
            catch (Exception ex) when (ex is ArgumentException || ex is IndexOutOfRangeException || ex is InvalidCastException || ex is NullReferenceException)
            {
                return null;
            }
        }

        private static void ItemsSourceChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs evtArgs)
        {
            var series = (ChartSeries)depObj;
            if (evtArgs.OldValue is INotifyCollectionChanged collectionOld)
                collectionOld.CollectionChanged -= series.Changed;
            if (evtArgs.NewValue is INotifyCollectionChanged collectionNew)
                collectionNew.CollectionChanged += series.Changed;
            series.Changed();
        }
    }

    public abstract class CartesianSeries : ChartSeries
    {
        public static readonly DependencyProperty VerticalAxisProperty = DependencyProperty.Register(
            "VerticalAxis", typeof(CartesianAxis), typeof(CartesianSeries),
            new PropertyMetadata(null, (depObj, evtArgs) => ((CartesianSeries)depObj).Chart?.Sync()));

        /// <summary>Own vertical axis; null uses the chart's.</summary>
        public CartesianAxis VerticalAxis
        {
            get { return (CartesianAxis)GetValue(VerticalAxisProperty); }
            set { SetValue(VerticalAxisProperty, value); }
        }

        /// <summary>Draws the points (in pixels, item order) of the series.</summary>
        internal abstract void Draw(DrawingContext drawingContext, List<Point> points);

        protected override void OnRender(DrawingContext drawingContext)
        {
            RadCartesianChart chart = Chart;
            if (chart == null)
                return;
            (double xMin, double xMax) = chart.RangeX();
            (double yMin, double yMax) = chart.RangeY(VerticalAxis ?? chart.VerticalAxis);
            Size size = RenderSize;
            Draw(drawingContext, Points().Where(point => !double.IsNaN(point.X) && !double.IsNaN(point.Y))
                .Select(point => new Point((point.X - xMin) / (xMax - xMin) * size.Width, size.Height - (point.Y - yMin) / (yMax - yMin) * size.Height))
                .ToList());
        }

        internal static void DrawLine(DrawingContext drawingContext, List<Point> points, Brush stroke, double thickness)
        {
            if (points.Count < 2)
                return;
            var geometry = new StreamGeometry();
            using (StreamGeometryContext context = geometry.Open())
            {
                context.BeginFigure(points[0], false, false);
                context.PolyLineTo(points.Skip(1).ToList(), true, false);
            }
            drawingContext.DrawGeometry(null, new Pen(stroke ?? Brushes.Black, thickness), geometry);
        }
    }

    /// <summary>Series over categories (x) and values (y).</summary>
    public abstract class CategoricalSeries : CartesianSeries
    {
        private DataPointBinding categoryBinding, valueBinding;

        public DataPointBinding CategoryBinding
        {
            get { return categoryBinding; }
            set { categoryBinding = value; Changed(); }
        }

        public DataPointBinding ValueBinding
        {
            get { return valueBinding; }
            set { valueBinding = value; Changed(); }
        }

        internal override IEnumerable<Point> Points()
        {
            int index = 0;
            foreach (object item in ItemsSource ?? Enumerable.Empty<object>())
            {
                yield return new Point(ToDouble(Read(categoryBinding, item), index), ToDouble(Read(valueBinding, item), double.NaN));
                index++;
            }
        }
    }

    public class CategoricalStrokedSeries : CategoricalSeries
    {
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register(
            "Stroke", typeof(Brush), typeof(CategoricalStrokedSeries), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register(
            "StrokeThickness", typeof(double), typeof(CategoricalStrokedSeries), new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        internal override void Draw(DrawingContext drawingContext, List<Point> points)
        {
            DrawLine(drawingContext, points, Stroke, StrokeThickness);
        }
    }

    public class LineSeries : CategoricalStrokedSeries
    {
    }

    /// <summary>Bars from the bottom of the plot area, filled with the background of <see cref="DefaultVisualStyle"/>.</summary>
    public class BarSeries : CategoricalSeries
    {
        /// <summary>
        /// Only a Background setter of this style is read, and it fills every bar; other setters,
        /// triggers and based-on styles are ignored. Telerik applies the whole style to the visual
        /// of each bar.
        /// </summary>
        public Style DefaultVisualStyle { get; set; }

        internal override void Draw(DrawingContext drawingContext, List<Point> points)
        {
            Brush fill = DefaultVisualStyle?.Setters.OfType<Setter>().FirstOrDefault(setter => setter.Property == Border.BackgroundProperty)?.Value as Brush;
            double width = points.Count > 0 ? RenderSize.Width / points.Count * 0.8 : 0;
            foreach (Point point in points)
                drawingContext.DrawRectangle(fill ?? Brushes.Gray, null,
                    new Rect(point.X - width / 2, Math.Min(point.Y, RenderSize.Height), width, Math.Max(0, RenderSize.Height - point.Y)));
        }
    }

    /// <summary>Line through the (x, y) points of the items.</summary>
    public class ScatterLineSeries : CartesianSeries
    {
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register(
            "Stroke", typeof(Brush), typeof(ScatterLineSeries), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        private DataPointBinding xValueBinding, yValueBinding;
        private double strokeThickness = 1;

        public DataPointBinding XValueBinding
        {
            get { return xValueBinding; }
            set { xValueBinding = value; Changed(); }
        }

        public DataPointBinding YValueBinding
        {
            get { return yValueBinding; }
            set { yValueBinding = value; Changed(); }
        }

        public double StrokeThickness
        {
            get { return strokeThickness; }
            set { strokeThickness = value; InvalidateVisual(); }
        }

        internal override IEnumerable<Point> Points()
        {
            foreach (object item in ItemsSource ?? Enumerable.Empty<object>())
                yield return new Point(ToDouble(Read(xValueBinding, item), double.NaN), ToDouble(Read(yValueBinding, item), double.NaN));
        }

        internal override void Draw(DrawingContext drawingContext, List<Point> points)
        {
            DrawLine(drawingContext, points, (Brush)GetValue(StrokeProperty), strokeThickness);
        }
    }

    /// <summary>Axis: a line with the range's labels (and title) beside the plot area; hit-testable for double clicks.</summary>
    public class CartesianAxis : Control
    {
        private AxisHorizontalLocation horizontalLocation;

        public AxisHorizontalLocation HorizontalLocation
        {
            get { return horizontalLocation; }
            set { horizontalLocation = value; Chart?.Refresh(); }
        }

        public object Title { get; set; }

        /// <summary>
        /// Never used in this stub: the title is drawn as plain text from Title. In Telerik this
        /// template renders the axis title.
        /// </summary>
        public DataTemplate TitleTemplate { get; set; }

        internal RadCartesianChart Chart => VisualTreeHelper.GetParent(this) as RadCartesianChart;

        internal virtual IEnumerable<double> Ticks(double min, double max)
        {
            return new[] { min, max };
        }

        internal virtual string Label(double value)
        {
            return value.ToString("G4", CultureInfo.CurrentCulture);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Size size = RenderSize;
            drawingContext.DrawRectangle(Brushes.Transparent, null, new Rect(size));
            RadCartesianChart chart = Chart;
            if (chart == null)
                return;
            bool isHorizontal = this == chart.HorizontalAxis;
            (double min, double max) = isHorizontal ? chart.RangeX() : chart.RangeY(this);
            var pen = new Pen(Brushes.Black, 1);
            double pixelsPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;
            bool isLeft = horizontalLocation == AxisHorizontalLocation.Left;
            if (isHorizontal)
                drawingContext.DrawLine(pen, new Point(0, 0), new Point(size.Width, 0));
            else
                drawingContext.DrawLine(pen, new Point(isLeft ? size.Width : 0, 0), new Point(isLeft ? size.Width : 0, size.Height));
            foreach (double tick in Ticks(min, max))
            {
                var text = new FormattedText(Label(tick), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Segoe UI"), 10, Brushes.Black, pixelsPerDip);
                double share = (tick - min) / (max - min);
                drawingContext.DrawText(text, isHorizontal
                    ? new Point(Math.Min(Math.Max(0, share * size.Width - text.Width / 2), Math.Max(0, size.Width - text.Width)), 2)
                    : new Point(isLeft ? Math.Max(0, size.Width - text.Width - 2) : 2, Math.Min(Math.Max(0, size.Height - share * size.Height - text.Height / 2), Math.Max(0, size.Height - text.Height))));
            }
            string title = BindingValue.Text(Title);
            if (!string.IsNullOrEmpty(title))
                drawingContext.DrawText(new FormattedText(title, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Segoe UI"), 10, Brushes.Black, pixelsPerDip),
                    new Point(2, isHorizontal ? 2 : size.Height / 2));
        }
    }

    /// <summary>Numeric axis; a range bound not set (NaN) follows the data.</summary>
    public class LinearAxis : CartesianAxis
    {
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum", typeof(double), typeof(LinearAxis), new PropertyMetadata(double.NaN, RangeChanged));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            "Maximum", typeof(double), typeof(LinearAxis), new PropertyMetadata(double.NaN, RangeChanged));

        public static readonly DependencyProperty MajorStepProperty = DependencyProperty.Register(
            "MajorStep", typeof(double), typeof(LinearAxis), new PropertyMetadata(double.NaN, RangeChanged));

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public double MajorStep
        {
            get { return (double)GetValue(MajorStepProperty); }
            set { SetValue(MajorStepProperty, value); }
        }

        internal override IEnumerable<double> Ticks(double min, double max)
        {
            double step = MajorStep;
            if (!(step > 0) || (max - min) / step > 50)
                return base.Ticks(min, max);
            var ticks = new List<double>();
            for (double tick = Math.Ceiling(min / step) * step; tick <= max; tick += step)
                ticks.Add(tick);
            return ticks;
        }

        private static void RangeChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs evtArgs)
        {
            ((LinearAxis)depObj).Chart?.Refresh();
        }
    }

    /// <summary>Time axis; without a range (maximum not above minimum) it follows the data.</summary>
    public class DateTimeContinuousAxis : CartesianAxis
    {
        private DateTime minimum, maximum;

        /// <summary>
        /// MajorStepUnit and SmartLabelsMode are only stored in this stub. Ticks is not overridden,
        /// so only the range's ends get labels, whereas Telerik uses these settings to place the
        /// time labels.
        /// </summary>
        public TimeInterval MajorStepUnit { get; set; }

        public string LabelFormat { get; set; }

        public AxisSmartLabelsMode SmartLabelsMode { get; set; }

        public DateTime Minimum
        {
            get { return minimum; }
            set { minimum = value; Chart?.Refresh(); }
        }

        public DateTime Maximum
        {
            get { return maximum; }
            set { maximum = value; Chart?.Refresh(); }
        }

        internal override string Label(double value)
        {
            return value >= DateTime.MinValue.Ticks && value <= DateTime.MaxValue.Ticks
                ? new DateTime((long)value).ToString(LabelFormat ?? "g", CultureInfo.CurrentCulture)
                : base.Label(value);
        }
    }

    public class SeriesLegendSettings : DependencyObject
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            "Title", typeof(string), typeof(SeriesLegendSettings));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
    }

    /// <summary>Reads the value of a data point from an item.</summary>
    public abstract class DataPointBinding
    {
        public abstract object GetValue(object instance);
    }

    public class PropertyNameDataPointBinding : DataPointBinding
    {
        private readonly string propertyName;

        public PropertyNameDataPointBinding(string propertyName)
        {
            this.propertyName = propertyName;
        }

        public override object GetValue(object instance)
        {
            return instance?.GetType().GetProperty(propertyName)?.GetValue(instance);
        }
    }

    public class GenericDataPointBinding<TElement, TResult> : DataPointBinding
    {
        public Func<TElement, TResult> ValueSelector { get; set; }

        public override object GetValue(object instance)
        {
            return ValueSelector((TElement)instance);
        }
    }

    /// <summary>Annotation template of a chart item.</summary>
    public class ChartAnnotationDescriptor
    {
    }

    /// <summary>Source of the annotations of a chart.</summary>
    public class ChartAnnotationsProvider
    {
    }

    /// <summary>Chooses the annotation template of an item; none by default.</summary>
    public class ChartAnnotationDescriptorSelector
    {
        public virtual ChartAnnotationDescriptor SelectDescriptor(ChartAnnotationsProvider provider, object context)
        {
            return null;
        }
    }
}
