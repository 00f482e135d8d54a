/*
 * Converts a site's GeoPos into a Telerik map Location built from its latitude and longitude, so
 * it can be bound to map items; any other value, null included, gives null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Site = MELTELIO.SCADA.Remote3.Site;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class geoPosConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            if (value is Site.GeoPos)
                return new Telerik.Windows.Controls.Map.Location((value as Site.GeoPos).Latitude, (value as Site.GeoPos).Longitude);

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
