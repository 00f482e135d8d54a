/*
 * Mirrors a nacelle angle around 180 degrees for display, so 30 becomes 150 and 270 becomes -90,
 * with no wrapping back into 0 to 360.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class nacelleAngleConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo) => 180d - (double)value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
