/*
 * Turns a site object into one line of text that counts its devices per control type, for display
 * through a WPF binding. Convert tallies the devices in a dictionary and then joins the tallies
 * into a string. ConvertBack is not supported.
 */
namespace MELTELIO.SCADA.Client.Remote3;

using System;
using System.Globalization;
using System.Windows.Data;
using System.Collections.Generic;
using Commons = MELTELIO.SCADA.Commons;
using Remote3 = MELTELIO.SCADA.Remote3;

/// <summary>Converter für Gerätezusammenfassung eines Standorts als optischer Text.</summary>
public class convLocSummary : IValueConverter
{
  /// <summary>Konvertieren.</summary>
  /// <param name="value">Wert.</param>
  /// <param name="targetType">typeof.</param>
  /// <param name="parameter">Parameter.</param>
  /// <param name="cultureInfo">Kultur.</param>
  /// <returns>Konvertierter Wert.</returns>
  public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
  {
    // Stays null when no value is bound or the site has no devices, so the binding gets null
    // rather than an empty string.
    string? txtLoc = null;
    // The null check comes first, so Devices is only read when a value is present.
    if((value != null) && ((value as Remote3.Site.Site)!.Devices.Count > 0))
    {
      Dictionary<Commons.Enum.ControlType, byte> type2CountDic = [];
      foreach(Remote3.Site.Device device in (value as Remote3.Site.Site)!.Devices.Values)
      {
        // The first device of a type starts its tally at 1, and each later device of that type
        // adds one.
        if(type2CountDic.ContainsKey(device.ControlType))
        {
          type2CountDic[device.ControlType]++;
        }
        else
        {
          type2CountDic[device.ControlType] = 1;
        }
      }

      foreach(var type2Count in type2CountDic)
      {
        // Each tally becomes "count x type" followed by three spaces, in dictionary order. For
        // example, two devices of one type and one of another give "2 x A   1 x B   ".
        txtLoc += $"{type2Count.Value} x {type2Count.Key}   ";
      }
    }

    return txtLoc!;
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
