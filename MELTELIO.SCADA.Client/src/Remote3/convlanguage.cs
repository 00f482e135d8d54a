namespace MELTELIO.SCADA.Client.Remote3;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

/// <summary>Converter für Translations.</summary>
public class convLanguage : IValueConverter
{
  /// <summary>Konvertieren.</summary>
  /// <param name="value">Wert.</param>
  /// <param name="targetType">typeof.</param>
  /// <param name="parameter">Parameter.</param>
  /// <param name="cultureInfo">Kultur.</param>
  /// <returns>Konvertierter Wert.</returns>
  public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
  {
    // value must be a Dictionary<string, string> and parameter must be non-null, or this throws.
    var indDic = value as Dictionary<string, string>;
    // A key missing from the dictionary is shown unchanged, so the parameter "Sync" without a
    // translation displays "Sync".
    return !indDic!.ContainsKey(parameter.ToString()!) ? parameter.ToString()! : indDic![parameter.ToString()!];
  }

  /// <summary>Zurückkonvertieren.</summary>
  /// <param name="value">Parameter.</param>
  /// <param name="targetType">typeof.</param>
  /// <param name="parameter">Parameter.</param>
  /// <param name="cultureInfo">Kultur.</param>
  /// <returns>Parameter.</returns>
  /// <exception cref="NotSupportedException">So nicht vorgesehen.</exception>
  public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
}
