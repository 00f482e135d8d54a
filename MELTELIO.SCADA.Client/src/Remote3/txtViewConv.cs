/*
 * Gives the translated name of a view, one of Geo view, Location or WECs, for display bindings.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class txtViewConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string txt = null;

            Data.dataApp data = (Application.Current as applicationRemote).DataApp;

            // value must be a boxed view, since it is cast directly; a member without a case
            // returns null.
            switch ((view)value)
            {
                case view.GeoView: txt += data.GetTransl("Geo view"); break;
                case view.Location: txt += data.GetTransl("Location"); break;
                case view.Wecs: txt += data.GetTransl("WECs"); break;
            }

            return txt;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
