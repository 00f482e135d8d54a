namespace MELTELIO.SCADA.Client.Remote3;

using System;
using System.Globalization;
using System.Windows.Data;

/// <summary>Converter für byte[].</summary>
public class convTxtBytes : IValueConverter
{
  /// <summary>Konvertieren.</summary>
  /// <param name="value">Wert.</param>
  /// <param name="targetType">typeof.</param>
  /// <param name="parameter">Parameter.</param>
  /// <param name="cultureInfo">Kultur.</param>
  /// <returns>Konvertierter Wert.</returns>
  public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
  {
    string? txtBytes = null;
    var bytes = value as byte[];
    // value must be a byte[], or this throws. An empty array yields null.
    for(int i = 0; i < bytes!.Length; i++)
    {
      // X2 gives two upper-case hex digits per byte, so 10 becomes "0A".
      txtBytes += bytes[i].ToString("X2");
      if((i + 1) < bytes.Length)
      {
        // A separator goes only between bytes, with a line break after every 10th. So 12 bytes
        // give one line of 10 and one of 2.
        txtBytes += ((i + 1) % 10) == 0 ? "\n" : " ";
      }
    }

    return txtBytes!;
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
