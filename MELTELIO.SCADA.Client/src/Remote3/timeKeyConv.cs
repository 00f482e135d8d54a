/*
 * Reads a status time key for display by passing a ControlType and two ushort values to
 * DataApp.ReadStatusTimeKey, and returns its result as a string.
 */
using MELTELIO.SCADA.Commons.Enum;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class timeKeyConv : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            // All three inputs must have exactly these types; otherwise the method returns null
            // and no read takes place.
            if (values[0] is ControlType && values[1] is ushort && values[2] is ushort)
                return (Application.Current as applicationRemote).DataApp.ReadStatusTimeKey((ControlType)values[0], (ushort)values[1], (ushort)values[2]).ToString();

            return null;
        }

        public object[] ConvertBack(object values, Type[] targetTypes, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
