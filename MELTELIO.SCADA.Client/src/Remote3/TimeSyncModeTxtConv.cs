/*
 * Formats a TimeSyncMode for one-way display bindings as its byte code plus a label.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class TimeSyncModeTxtConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string str = ((byte)(RemoteCom.Dto.TimeSyncMode)value).ToString();

            Data.dataApp data = (Application.Current as applicationRemote).DataApp;

            switch ((RemoteCom.Dto.TimeSyncMode)value)
            {
                // SCADA is appended as fixed text without translation, while Extern goes through
                // GetTransl; any mode without a case shows only its number.
                case RemoteCom.Dto.TimeSyncMode.Scada: str += " SCADA"; break;
                case RemoteCom.Dto.TimeSyncMode.Extern: str += " " + data.GetTransl("Extern"); break;
            }

            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
