/*
 * Gives the translated label of an updateCheck setting, which is Day, Month or Never, for display.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class updateCheckTxt : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string str = null;

            Data.dataApp data = (Application.Current as applicationRemote).DataApp;

            // The direct cast throws if value is null or is not an updateCheck; a member with no
            // case yields null, because str starts as null and nothing is appended to it.
            switch ((updateCheck)value)
            {
                case updateCheck.Day: str += data.GetTransl("Day"); break;
                case updateCheck.Month: str += data.GetTransl("Month"); break;
                case updateCheck.Never: str += data.GetTransl("Never"); break;
            }

            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
