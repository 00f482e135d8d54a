/*
 * Names a map provider for display with fixed, untranslated text, and shows Undefined as a dash.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class mapProviderTxtConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string str = "";

            // value must be a boxed mapProvider, because the direct cast throws on null; a
            // provider without a case returns an empty string.
            switch ((mapProvider)value)
            {
                case mapProvider.OpenStreetMap: str += "Open Street Map"; break;
                case mapProvider.BingMaps: str += "Bing Maps"; break;
                case mapProvider.Undefined: str += "-"; break;
            }

            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
