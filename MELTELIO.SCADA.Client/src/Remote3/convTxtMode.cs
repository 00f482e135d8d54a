/*
 * Maps a power-management mode to display text. The three named modes (Sync, Error, Deactivated)
 * become translations taken from the running application's DataApp. Any other value is shown as
 * its number. ConvertBack is not supported.
 */
namespace MELTELIO.SCADA.Client.Remote3;

using System;
using System.Globalization;
using System.Windows.Data;
using protPlPowerMgmt = MELTELIO.SCADA.Client.Protocol.PlantPowerMgmt;
using dataApp = MELTELIO.SCADA.Client.Remote3.Data.dataApp;
using winApp = System.Windows.Application;

/// <summary>Converter für Mode als optischer Text.</summary>
public class convTxtMode : IValueConverter
{
  /// <summary>Konvertieren.</summary>
  /// <param name="value">Wert.</param>
  /// <param name="targetType">typeof.</param>
  /// <param name="parameter">Parameter.</param>
  /// <param name="cultureInfo">Kultur.</param>
  /// <returns>Konvertierter Wert.</returns>
  public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
  {
    string? txtMode = null;
    // The converter only works inside an applicationRemote instance, because the translations come
    // from its DataApp.
    dataApp dataApp = (winApp.Current as applicationRemote)!.DataApp;
    // The bound value must be a boxed Mode, or the unboxing cast throws.
    switch((protPlPowerMgmt.Mode)value)
    {
      case protPlPowerMgmt.Mode.Sync:
        // Appending to the null string yields just the translation.
        txtMode += dataApp.GetTransl("Sync");
        break;
      case protPlPowerMgmt.Mode.Error:
        txtMode += dataApp.GetTransl("Error");
        break;
      case protPlPowerMgmt.Mode.Deactivated:
        txtMode += dataApp.GetTransl("Deactivated");
        break;
      default:
        // Unboxing to byte requires that byte is the underlying type of Mode. "N0" formats the
        // number with the current culture: no decimals and with group separators, so 7 gives "7".
        txtMode = ((byte)value).ToString("N0");
        break;
    }

    return txtMode!;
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
