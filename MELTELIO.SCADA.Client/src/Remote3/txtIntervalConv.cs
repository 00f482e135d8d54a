/*
 * Names an Interval in translated words for display, such as "10 minutes" for Minutes10 or
 * "Undefined" for Undef.
 */
using MELTELIO.SCADA.Commons.Enum;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class txtIntervalConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            // The result starts as an empty string, so a non-Interval value, null, or an interval
            // that no line below handles, such as Hour, yields "" rather than null.
            string txt = "";

            if (value is Interval)
            {
                var _value = (Interval)value;

                Data.dataApp data = (Application.Current as applicationRemote).DataApp;

                // The checks are separate ifs, but each compares against a different member, so at
                // most one of them appends text.
                if (_value == Interval.Minute) txt += data.GetTransl("Minute");
                if (_value == Interval.Minutes10) txt += data.GetTransl("10 minutes");
                if (_value == Interval.Day) txt += data.GetTransl("Day");
                if (_value == Interval.Week) txt += data.GetTransl("Week");
                if (_value == Interval.Month) txt += data.GetTransl("Month");
                if (_value == Interval.Year) txt += data.GetTransl("Year");
                if (_value == Interval.Undef) txt += data.GetTransl("Undefined");
            }
            return txt;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
