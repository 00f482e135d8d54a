/*
 * Expresses the first bound value as a percentage of a set point given as the second value, and
 * returns the result as a nullable double.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class relConv : IMultiValueConverter
    {
        // Umrechnung Wert 1 als Prozentangabe, bezogen auf Wert 2

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double? d = null;

            if (values[0] is double)
            {
                double value = (double)values[0];

                double? setPointValue = null;

                // The set point may arrive as a double or a ushort. For 1500 against 2000 the
                // result is 1500 / 2000 * 100 = 75; a missing, zero or negative set point gives
                // null, so no division by zero takes place.
                if (values[1] is double)
                    setPointValue = (double)values[1];

                if (values[1] is ushort)
                    setPointValue = (ushort)values[1];

                if (setPointValue != null)
                    if (setPointValue > 0)
                        d = value / (double)setPointValue * 100;
            }
            return d;
        }

        public object[] ConvertBack(object values, Type[] targetTypes, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
