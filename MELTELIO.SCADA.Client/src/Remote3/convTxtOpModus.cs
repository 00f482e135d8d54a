namespace MELTELIO.SCADA.Client.Remote3;

using System;
using System.Globalization;
using System.Windows.Data;
using protPEwec = MELTELIO.SCADA.Client.Protocol.ParamWec;
using dataApp = MELTELIO.SCADA.Client.Remote3.Data.dataApp;
using winApp = System.Windows.Application;

/// <summary>Converter für OperatingModus als optischer Text.</summary>
public class convTxtOpModus : IValueConverter
{
  /// <summary>Konvertieren.</summary>
  /// <param name="value">Wert.</param>
  /// <param name="targetType">typeof.</param>
  /// <param name="parameter">Parameter.</param>
  /// <param name="cultureInfo">Kultur.</param>
  /// <returns>Konvertierter Wert.</returns>
  public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
  {
    // The prefix is always set, so the result is never null.
    string txtModus = "dP/dt ";
    dataApp dataApp = (winApp.Current as applicationRemote)!.DataApp;
    // value must be a boxed operatingModus, or the cast throws.
    switch((protPEwec.operatingModus)value)
    {
      case protPEwec.operatingModus.DpDtOff:
        txtModus += dataApp.GetTransl("Off");
        break;
      case protPEwec.operatingModus.DpDtOn:
        txtModus += dataApp.GetTransl("On");
        break;
      default:
        // Any other mode yields "dP/dt " with a trailing space and no state text.
        break;
    }

    return txtModus;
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
