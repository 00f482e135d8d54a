/*
 * Adds a grid aggregate that totals a nullable field, skipping nulls, and formats the total
 * through Converter.GetTxtTimeSpan with the hour interval. Telerik calls SumUp2 on sumHour through
 * the names that the two overrides return.
 */
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Commons.Enum;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
  public class sumHourFunction : EnumerableSelectorAggregateFunction
  {
    protected override string AggregateMethodName
    {
      get
      {
        return "SumUp2";
      }
    }

    protected override Type ExtensionMethodsType
    {
      get
      {
        return typeof (sumHourFunction.sumHour);
      }
    }

    private class sumHour
    {
      public static string SumUp2<TSource>(IEnumerable<TSource> source, Func<TSource, double?> selector)
      {
        // Starting at 0 keeps the sum non-null, so an empty or all-null group passes 0, not null,
        // to the formatter.
        double? sum = new double?(0.0);
        foreach (double? lValue in source.Select<TSource, double?>(value => selector(value)))
        {
          if (lValue.HasValue)
            sum += lValue;
        }
        return Converter.GetTxtTimeSpan(sum, new Interval?(Interval.Hour));
      }
    }
  }
}
