/*
 * Gives a bool for bindings that gate the UI by user level: true when the bound UserLevel is less
 * than or equal to the eMinUserLevel of the accessRule passed as the converter parameter.
 */
using MELTELIO.SCADA.Commons.Enum;
using System;
using System.Globalization;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class accessRuleBoolConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo) => (UserLevel)value <= (parameter as accessRule).eMinUserLevel;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
