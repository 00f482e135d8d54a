/*
 * Shows a bool error flag as translated text, where false reads as OK and true reads as Error.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class statusTxtConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            Data.dataApp data = (Application.Current as applicationRemote).DataApp;

            // value must be a boxed bool; null or any other type throws on unboxing rather than
            // being shown as either label.
            if (!(bool)value)
                return data.GetTransl("OK");
            else
                return data.GetTransl("Error");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
