/*
 * Shows a two-letter language code as the translated name of the language; for example "de"
 * becomes the translation of "German".
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class languageTxt : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            // Starting from an empty string means that an unknown code, a value that is not a
            // string, or null yields "" rather than null; the as-cast turns non-strings into null,
            // which matches no case.
            string txt = "";

            Data.dataApp data = (Application.Current as applicationRemote).DataApp;

            switch (value as string)
            {
                case "en": txt += data.GetTransl("English"); break;
                case "de": txt += data.GetTransl("German"); break;
                case "fr": txt += data.GetTransl("French"); break;
                case "es": txt += data.GetTransl("Spanish"); break;
                case "pt": txt += data.GetTransl("Portuguese"); break;
                case "it": txt += data.GetTransl("Italian"); break;
            }

            return txt;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
