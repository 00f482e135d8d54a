/*
 * Maps a sensor type to display text. The plant-sum type gets a sum sign followed by a translation
 * from the application's DataApp. RTU, FCU and GDA map to fixed abbreviations that are never
 * translated. Any other value is shown as the result of its own ToString. ConvertBack is not
 * supported.
 */
namespace MELTELIO.SCADA.Client.Remote3;

using System;
using System.Globalization;
using System.Windows.Data;
using protOpVals = MELTELIO.SCADA.Client.Protocol.OpValsGroupPowerMgmt;
using dataApp = MELTELIO.SCADA.Client.Remote3.Data.dataApp;
using winApp = System.Windows.Application;

/// <summary>Converter für Sensortyp als optischer Text.</summary>
public class convTxtSensorType : IValueConverter
{
  /// <summary>Konvertieren.</summary>
  /// <param name="value">Wert.</param>
  /// <param name="targetType">typeof.</param>
  /// <param name="parameter">Parameter.</param>
  /// <param name="cultureInfo">Kultur.</param>
  /// <returns>Konvertierter Wert.</returns>
  public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
  {
    string? txtSensorType = null;
    // DataApp is read from the current application, so this converter depends on running inside
    // applicationRemote.
    dataApp dataApp = (winApp.Current as applicationRemote)!.DataApp;
    switch((protOpVals.typeSensor)value)
    {
      case protOpVals.typeSensor.SumPlants:
        // Only this case goes through translation, and the sum sign is prefixed to the translated
        // word.
        txtSensorType += $"∑ {dataApp.GetTransl("Plants")}";
        break;
      case protOpVals.typeSensor.Rtu:
        txtSensorType += "RTU";
        break;
      case protOpVals.typeSensor.Fcu:
        txtSensorType += "FCU";
        break;
      case protOpVals.typeSensor.Gda:
        txtSensorType += "GDA";
        break;
      default:
        // For a boxed enum, ToString gives the member name if one is defined, otherwise the number
        // as digits.
        txtSensorType = value.ToString();
        break;
    }

    return txtSensorType!;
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
