/*
 * Picks a .NET date and time format string to suit an interval: the general date with short time
 * for the two minute intervals, the short date for day and week, month and year for Month, and the
 * year alone for Year.
 */
using MELTELIO.SCADA.Commons.Enum;
using System;
using System.Globalization;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class formatIntervalConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string str = null;

            // A value that is not an Interval, and any interval without a case such as Hour, gives
            // null.
            if (value is Interval)
                switch ((Interval)value)
                {
                    case Interval.Minute:
                    case Interval.Minutes10: str += "g"; break;
                    case Interval.Day:
                    case Interval.Week: str += "d"; break;
                    case Interval.Month: str += "MMM yyyy"; break;
                    case Interval.Year: str += "yyyy"; break;
                }

            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
