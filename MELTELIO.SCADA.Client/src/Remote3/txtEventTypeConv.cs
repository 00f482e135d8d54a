/*
 * Gives the translated category name of an event type, Status or Information, for one-way display.
 */
using MELTELIO.SCADA.Client.Protocol;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class txtEventTypeConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string str = null;

            Data.dataApp data = (Application.Current as applicationRemote).DataApp;

            // Unlike the severity labels, Status maps to Status and Info maps to Information;
            // members without a case return null.
            switch ((evtType)value)
            {
                case evtType.Status: str += data.GetTransl("Status"); break;
                case evtType.Info: str += data.GetTransl("Information"); break;
            }

            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
