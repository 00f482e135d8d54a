/*
 * Adds a grid aggregate that averages angles in degrees as directions: each angle becomes a unit
 * vector, the sines and cosines are averaged, and the angle of the mean vector is returned.
 * Telerik's EnumerableSelectorAggregateFunction calls the static method named by
 * AggregateMethodName on the type from ExtensionMethodsType, passing the group's items and a
 * selector for the bound field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
  public class AvgerageAngleFunction : EnumerableSelectorAggregateFunction
  {
    protected override string AggregateMethodName
    {
      get
      {
        return "GetAvgerageAngle";
      }
    }

    protected override Type ExtensionMethodsType
    {
      get
      {
        return typeof (AvgerageAngleFunction.AvgerageAngle);
      }
    }

    private class AvgerageAngle
    {
      public static double? GetAvgerageAngle<TSource>(IEnumerable<TSource> source, Func<TSource, double?> selector)
      {
        double? averageAngle = new double?();
        List<double> cosines = new List<double>();
        List<double> sines = new List<double>();
        foreach (double? angle in source.Select<TSource, double?>(selector))
        {
          // Null angles are skipped. If no angle is left, the result stays null. Example: 350 and
          // 10 give a mean sine of 0 and a mean cosine of 0.985, so Atan2 yields 0, where a plain
          // mean would give 180.
          if (angle.HasValue)
          {
            cosines.Add(Math.Cos(angle.Value * Math.PI / 180.0));
            sines.Add(Math.Sin(angle.Value * Math.PI / 180.0));
          }
        }
        if (cosines.Count > 0 && sines.Count > 0)
        {
          averageAngle = new double?(Math.Atan2(sines.Average(), cosines.Average()) * 180.0 / Math.PI);
          // Atan2 returns -180 to 180. Adding 360 maps, say, -30 to 330, so results lie from 0 to
          // 360.
          if (averageAngle < 0.0)
            averageAngle += 360.0;
        }
        return averageAngle;
      }
    }
  }
}
