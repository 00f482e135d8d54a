/*
 * Converts a wind speed in metres per second to a Beaufort force number from 0 to 12, and returns
 * it as a nullable double.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class windSpeedBftConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            double? _value = null;

            if (value != null)
            {
                // When value is not null it must be a boxed double; any other type throws on
                // unboxing.
                double windSpeed = (double)value;

                // Each range is closed below and open above, so exactly one line matches between 0
                // and 100. For example, 9.0 falls in [8.0, 10.8) and gives 5, while 10.8 already
                // gives 6. Negative speeds and speeds of 100 or more match nothing and return
                // null.
                if (windSpeed >= 0.0 && windSpeed < 0.3) _value = 0.0;
                if (windSpeed >= 0.3 && windSpeed < 1.6) _value = 1.0;
                if (windSpeed >= 1.6 && windSpeed < 3.4) _value = 2.0;
                if (windSpeed >= 3.4 && windSpeed < 5.5) _value = 3.0;
                if (windSpeed >= 5.5 && windSpeed < 8.0) _value = 4.0;
                if (windSpeed >= 8.0 && windSpeed < 10.8) _value = 5.0;
                if (windSpeed >= 10.8 && windSpeed < 13.9) _value = 6.0;
                if (windSpeed >= 13.9 && windSpeed < 17.2) _value = 7.0;
                if (windSpeed >= 17.2 && windSpeed < 20.8) _value = 8.0;
                if (windSpeed >= 20.8 && windSpeed < 24.5) _value = 9.0;
                if (windSpeed >= 24.5 && windSpeed < 28.5) _value = 10.0;
                if (windSpeed >= 28.5 && windSpeed < 32.7) _value = 11.0;
                if (windSpeed >= 32.7 && windSpeed < 100.0) _value = 12.0;
            }

            return _value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
