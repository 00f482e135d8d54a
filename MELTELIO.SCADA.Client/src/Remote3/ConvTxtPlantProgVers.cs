/*
 * Converts a plant program version into display text for WPF bindings. A Version with major 0xFE
 * shows the translated "Deinstalled" text, any other Version shows "major.minor", and anything
 * else, including null, shows the translated "Not available" text. All translations come from the
 * application's shared dataApp.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using Telerik.Windows.Controls.GridView;
using MELTELIO.SCADA.Client.Remote3.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class ConvTxtPlantProgVers : IValueConverter
    {        
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string plantProgVers = null;
            dataApp dataApp = (Application.Current as applicationRemote).DataApp;

            if (value is Version version)
            {
                if (version.Major == 0xFE)
                    plantProgVers = dataApp.GetTransl("Deinstalled");
                else
                {
                    try
                    {
                        // The minor part is zero-padded to two digits, so Version(3, 5) gives
                        // "3.05" and Version(3, 12) gives "3.12".
                        plantProgVers = String.Format("{0}.{1:D2}", version.Major, version.Minor);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        plantProgVers = dataApp.GetTransl("Invalid");
                    }
                }
                    
            
            }
            else
                plantProgVers = dataApp.GetTransl("Not available");

            return plantProgVers;
        }


        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            // The binding is one-way, so converting back always throws.
            throw new NotSupportedException();
        }
    }
}
