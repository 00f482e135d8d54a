/*
 * Adds a grid aggregate that totals a field of seconds and shows the total as TimeSpan text.
 * Telerik calls SumUp on SumSecond through the names that the two overrides return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
  public class SumSecondFunction : EnumerableSelectorAggregateFunction
  {
    protected override string AggregateMethodName
    {
      get
      {
        return "SumUp";
      }
    }

    protected override Type ExtensionMethodsType
    {
      get
      {
        return typeof (SumSecondFunction.SumSecond);
      }
    }

    private class SumSecond
    {
      public static string SumUp<TSource>(IEnumerable<TSource> source, Func<TSource, double> selector)
      {
        double totalSec = 0.0;
        foreach (double timeSec in source.Select<TSource, double>(value => selector(value)))
          totalSec += timeSec;
        // Example: 90000 seconds give "1.01:00:00". An empty group gives "00:00:00".
        return TimeSpan.FromSeconds(totalSec).ToString();
      }
    }
  }
}
