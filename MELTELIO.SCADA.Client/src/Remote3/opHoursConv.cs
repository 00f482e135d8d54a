/*
 * Turns two double values into operating-hours text: DataApp.GetOpHoursDec combines them, and
 * Data.Converter.GetTxtTimeSpan formats the result at hour resolution.
 */
using MELTELIO.SCADA.Commons.Enum;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class opHoursConv : IMultiValueConverter
    {
        // Umrechnung von Sekunden oder MW in h und min als string

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string txt = null;

            // Both inputs must be doubles; an unset or differently typed binding value, such as
            // DependencyProperty.UnsetValue, returns null instead of text.
            if (values[0] is double && values[1] is double)
                txt = Data.Converter.GetTxtTimeSpan((Application.Current as applicationRemote).DataApp.GetOpHoursDec((double)values[0], (double)values[1]), Interval.Hour);

            return txt;
        }

        public object[] ConvertBack(object values, Type[] targetTypes, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
