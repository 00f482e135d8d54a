namespace MELTELIO.SCADA.Client.Remote3;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

/// <summary>Converter für Achsenbeschriftung.</summary>
public class convTxtAxisXTitle : IMultiValueConverter
{
  /// <summary>Konvertieren.</summary>
  /// <param name="values">Wert.</param>
  /// <param name="targetType">typeof.</param>
  /// <param name="parameter">Parameter.</param>
  /// <param name="cultureInfo">Kultur.</param>
  /// <returns>Konvertierter Wert.</returns>
  public object Convert(object[] values, Type targetType, object parameter, CultureInfo cultureInfo)
  {
    string? title = null;
    // The title stays null until values[1] resolves to a bool, for example while it is still
    // DependencyProperty.UnsetValue.
    if(values[1] is bool)
    {
      // These fixed English texts also serve as the translation keys.
      title = (bool)values[1] ? "Index" : "Time [s]";
      var indDic = values[0] as Dictionary<string, string>;
      // A missing key falls back to the English text itself.
      title = indDic != null && indDic.ContainsKey(title) ? indDic[title] : title;
    }

    return title!;
  }

  /// <summary>Zurückkonvertieren.</summary>
  /// <param name="value">Parameter.</param>
  /// <param name="targetTypes">typeof.</param>
  /// <param name="parameter">Parameter.</param>
  /// <param name="cultureInfo">Kultur.</param>
  /// <returns>Parameter.</returns>
  /// <exception cref="NotSupportedException">So nicht vorgesehen.</exception>
  public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
}
