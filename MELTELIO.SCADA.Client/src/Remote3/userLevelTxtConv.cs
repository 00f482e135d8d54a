/*
 * Turns a UserLevel into a translated role name followed by a level number, for display.
 */
using MELTELIO.SCADA.Commons.Enum;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class userLevelTxtConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string str = null;

            Data.dataApp data = (Application.Current as applicationRemote).DataApp;

            // Only the role word goes through GetTransl and the digit is appended afterwards, so
            // Service2 becomes the translation of "Service" followed by " 2". This way one
            // translation entry serves every level of a role. Developer carries no number. A
            // UserLevel with no case returns null, while null or a value that is not a UserLevel
            // throws on the cast.
            switch ((UserLevel)value)
            {
                case UserLevel.Supervisor1: str += data.GetTransl("Supervisor") + " 1"; break;
                case UserLevel.Supervisor2: str += data.GetTransl("Supervisor") + " 2"; break;
                case UserLevel.Developer: str += data.GetTransl("Developer"); break;
                case UserLevel.Service0: str += data.GetTransl("Service") + " 0"; break;

                case UserLevel.Service1: str += data.GetTransl("Service") + " 1"; break;
                case UserLevel.Service2: str += data.GetTransl("Service") + " 2"; break;
                case UserLevel.Customer1: str += data.GetTransl("Customer") + " 1"; break;
                case UserLevel.Customer2: str += data.GetTransl("Customer") + " 2"; break;
                case UserLevel.Customer3: str += data.GetTransl("Customer") + " 3"; break;
            }

            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
