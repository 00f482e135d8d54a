namespace MELTELIO.SCADA.Client.Remote3;

using System;
using System.Globalization;
using System.Windows.Data;
using protPlPowerMgmt = MELTELIO.SCADA.Client.Protocol.PlantPowerMgmt;
using dataApp = MELTELIO.SCADA.Client.Remote3.Data.dataApp;
using winApp = System.Windows.Application;

/// <summary>Converter für Offered Power als optischer Text.</summary>
public class convTxtPowerOff : IValueConverter
{
  /// <summary>Konvertieren.</summary>
  /// <param name="value">Wert.</param>
  /// <param name="targetType">typeof.</param>
  /// <param name="parameter">Parameter.</param>
  /// <param name="cultureInfo">Kultur.</param>
  /// <returns>Konvertierter Wert.</returns>
  public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
  {
    string? txtPowerOff = null;
    dataApp dataApp = (winApp.Current as applicationRemote)!.DataApp;
    // Any value other than Sync and Error is shown as an offered power amount.
    switch((protPlPowerMgmt.PowerOffered)value)
    {
      case protPlPowerMgmt.PowerOffered.Sync:
        txtPowerOff += dataApp.GetTransl("Sync");
        break;
      case protPlPowerMgmt.PowerOffered.Error:
        txtPowerOff += dataApp.GetTransl("Error");
        break;
      default:
        // Unboxing to ushort only works if PowerOffered is backed by ushort. N0 groups digits by
        // the current thread culture, not cultureInfo: 1500 becomes "1,500" in en-US and "1.500"
        // in de-DE.
        txtPowerOff = ((ushort)value).ToString("N0");
        break;
    }

    return txtPowerOff!;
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
