// Stand-in for the unserved UI control library (Telerik UI for WPF): helpers shared by the
// stand-in's grid, aggregates and chart.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Evaluates a binding or property path on one item, formats values and flattens header texts.
    /// </summary>
    internal sealed class BindingValue : DependencyObject
    {
        private static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(object), typeof(BindingValue));

        /// <summary>Value of the property path on the item (WPF path syntax, e.g. "a[2].Value").</summary>
        internal static object Get(object item, string path)
        {
            return Get(item, new Binding(path));
        }

        /// <summary>Value of the binding (path, converter) on the item; null when the path does not resolve.</summary>
        internal static object Get(object item, Binding binding)
        {
            var target = new BindingValue();
            BindingOperations.SetBinding(target, ValueProperty, new Binding
            {
                Path = binding.Path,
                Converter = binding.Converter,
                ConverterParameter = binding.ConverterParameter,
                Source = item,
                Mode = BindingMode.OneTime
            });
            return target.GetValue(ValueProperty);
        }

        /// <summary>Formats a value with "{0:N2}" or a bare "N2"; null format gives the value itself.</summary>
        internal static object Format(object value, string format)
        {
            if (value == null || string.IsNullOrEmpty(format))
                return value;
            if (format.Contains("{0"))
                return string.Format(CultureInfo.CurrentCulture, format, value);
            return value is IFormattable formattable ? formattable.ToString(format, CultureInfo.CurrentCulture) : value.ToString();
        }

        /// <summary>Plain text of a header or cell: strings, text blocks, spans and tagged elements.</summary>
        internal static string Text(object value)
        {
            switch (value)
            {
                case null: return null;
                case string text: return text;
                case Run run: return run.Text;
                case Span span:
                    string spanText = null;
                    foreach (Inline inline in span.Inlines)
                        spanText += Text(inline);
                    return spanText;
                case System.Windows.Controls.TextBlock textBlock: return textBlock.Text;
                case FrameworkElement element when element.Tag is string tag: return tag;
                default: return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }
    }
}
