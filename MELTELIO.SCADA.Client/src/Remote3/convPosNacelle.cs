/*
 * Normalises a nacelle position into the range from 0 up to, but not including, 360 degrees, and
 * passes null through as null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class convPosNacelle : IValueConverter
    {
        public object Convert(object value, Type type, object parameter, CultureInfo cultureInfo)
        {
            double? _value = null;

            if (value != null)
            {
                // C# % keeps the sign of the dividend, so -30 stays -30 and the next line adds 360
                // to give 330, while 725 gives 5.
                _value = (double)value % 360;

                _value += _value < 0 ? 360 : 0;
            }

            return _value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
