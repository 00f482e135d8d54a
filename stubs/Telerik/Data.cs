// Stand-in for the unserved UI control library (Telerik UI for WPF): sort and group descriptors and
// the column aggregate functions 001 uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using Telerik.Windows.Controls;

namespace Telerik.Windows.Data
{
    public class SortDescriptor
    {
        /// <summary>Property path sorted by (ascending).</summary>
        public string Member { get; set; }
    }

    public class GroupDescriptor
    {
        /// <summary>Property path grouped by.</summary>
        public string Member { get; set; }
    }

    /// <summary>
    /// Aggregate that calls the static generic method <see cref="AggregateMethodName"/> of
    /// <see cref="ExtensionMethodsType"/> with the rows and a selector of <see cref="SourceField"/>.
    /// </summary>
    public abstract class EnumerableSelectorAggregateFunction
    {
        /// <summary>Property path of the aggregated value (WPF path syntax).</summary>
        public string SourceField { get; set; }

        /// <summary>Format of the result, e.g. "{0:N2}".</summary>
        public string ResultFormatString { get; set; }

        /// <summary>Name of the method; by default the class name without "Function" (MinFunction: Min).</summary>
        protected virtual string AggregateMethodName => GetType().Name.Replace("Function", string.Empty);

        /// <summary>Type declaring the method; by default min, max, average and sum.</summary>
        protected virtual Type ExtensionMethodsType => typeof(Aggregates);

        /// <summary>Formatted result over the items.</summary>
        internal string Calculate(IEnumerable items)
        {
            MethodInfo method = ExtensionMethodsType.GetMethod(AggregateMethodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
                .MakeGenericMethod(typeof(object));
            Type typeValue = method.GetParameters()[1].ParameterType.GetGenericArguments()[1];
            object selector = typeof(EnumerableSelectorAggregateFunction).GetMethod(nameof(Selector), BindingFlags.NonPublic | BindingFlags.Static)
                .MakeGenericMethod(typeValue).Invoke(null, new object[] { SourceField });
            object rows = items.Cast<object>().Where(item => item != CollectionView.NewItemPlaceholder).ToList();
            object result = method.Invoke(null, new[] { rows, selector });
            return string.Format(CultureInfo.CurrentCulture, ResultFormatString ?? "{0}", result);
        }

        private static Func<object, T> Selector<T>(string path)
        {
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return item =>
            {
                object value = BindingValue.Get(item, path);
                try
                {
                    return value == null ? default(T) : (T)Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
                }
                catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException)
                {
                    return default(T);
                }
            };
        }
    }

    public class MinFunction : EnumerableSelectorAggregateFunction
    {
    }

    public class MaxFunction : EnumerableSelectorAggregateFunction
    {
    }

    public class AverageFunction : EnumerableSelectorAggregateFunction
    {
    }

    public class SumFunction : EnumerableSelectorAggregateFunction
    {
    }

    /// <summary>Min, max, average and sum over the values that are not null.</summary>
    internal static class Aggregates
    {
        internal static double? Min<TSource>(IEnumerable<TSource> source, Func<TSource, double?> selector) => source.Min(selector);

        internal static double? Max<TSource>(IEnumerable<TSource> source, Func<TSource, double?> selector) => source.Max(selector);

        internal static double? Average<TSource>(IEnumerable<TSource> source, Func<TSource, double?> selector) => source.Average(selector);

        internal static double? Sum<TSource>(IEnumerable<TSource> source, Func<TSource, double?> selector) => source.Sum(selector);
    }
}
