/*
 * Turns an AutoSwitchingMode into display text for WPF bindings: the enum's numeric byte code,
 * then a space and a translated label taken from the application's DataApp. The conversion only
 * runs one way, and ConvertBack throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class AutoSwitchingModeTxtConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            // The numeric code is always kept, so a mode with no case below shows only the bare
            // number.
            string str = ((byte)(RemoteCom.Dto.AutoSwitchingMode)value).ToString();

            Data.dataApp data = (Application.Current as applicationRemote).DataApp;

            switch ((RemoteCom.Dto.AutoSwitchingMode)value)
            {
                case RemoteCom.Dto.AutoSwitchingMode.Off: str += " " + data.GetTransl("Off"); break;
                case RemoteCom.Dto.AutoSwitchingMode.Active: str += " " + data.GetTransl("Active"); break;
            }

            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
