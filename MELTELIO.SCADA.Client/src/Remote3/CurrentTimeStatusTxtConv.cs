/*
 * Formats a CurrentTimeStatus for display as its byte code followed by a translated name of the
 * status, using the DataApp of the running applicationRemote for the translation; only one-way
 * conversion is supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class CurrentTimeStatusTxtConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string str = ((byte)(RemoteCom.Dto.CurrentTimeStatus)value).ToString();

            // Application.Current must be an applicationRemote; with any other application the
            // as-cast gives null and reading DataApp throws.
            Data.dataApp data = (Application.Current as applicationRemote).DataApp;

            switch ((RemoteCom.Dto.CurrentTimeStatus)value)
            {
                case RemoteCom.Dto.CurrentTimeStatus.Wintertime: str += " " + data.GetTransl("Winter time"); break;
                case RemoteCom.Dto.CurrentTimeStatus.Summertime: str += " " + data.GetTransl("Summer time"); break;
                case RemoteCom.Dto.CurrentTimeStatus.Uninitialised: str += " " + data.GetTransl("Uninitialised"); break;
            }

            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
