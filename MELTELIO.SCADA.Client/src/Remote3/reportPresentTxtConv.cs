/*
 * Labels a report presentation mode for display: the two tabular modes are translated through
 * DataApp, while Csv is always shown as the fixed text CSV.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using static MELTELIO.SCADA.Client.Remote3.Data.reportGet;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class reportPresentTxtConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string str = null;

            Data.dataApp data = (Application.Current as applicationRemote).DataApp;

            // Anything that is not a presentation value, null included, and any mode without a
            // case returns null, since str starts as null and nothing is appended to it.
            if (value is presentation)
                switch ((presentation)value)
                {
                    case presentation.TabularGroupedByTime: str += data.GetTransl("Tabular grouped by time"); break;
                    case presentation.TabularGroupedByPlant: str += data.GetTransl("Tabular grouped by plant"); break;
                    case presentation.Csv: str += "CSV"; break;
                }

            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
