/*
 * Computes air density from an ambient temperature in degrees Celsius and a pressure, using the
 * ideal-gas relation with 287 as the gas constant of dry air.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class airDensConv : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            double _value = 0;

            if (values[0] is double && values[1] is double)
            {
                double tempAmb = (double)values[0];

                // Example: 15 and 1013.25 give 101325 / 288.15 / 287 ≈ 1.225; a missing or
                // non-double input returns 0 instead.
                _value = (double)values[1] * 100 / (tempAmb + 273.15) / 287;
            }

            return _value;
        }

        public object[] ConvertBack(object values, Type[] targetTypes, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
