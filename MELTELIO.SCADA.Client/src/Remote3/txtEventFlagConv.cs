/*
 * Gives the translated severity label for an event type, so Status events read as Error and Info
 * events read as Warning.
 */
using MELTELIO.SCADA.Client.Protocol;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class txtEventFlagConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string str = null;

            Data.dataApp data = (Application.Current as applicationRemote).DataApp;

            // value must be a boxed evtType; any other evtType member leaves str null, and the
            // binding then receives null.
            switch ((evtType)value)
            {
                case evtType.Status: str += data.GetTransl("Error"); break;
                case evtType.Info: str += data.GetTransl("Warning"); break;
            }

            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
