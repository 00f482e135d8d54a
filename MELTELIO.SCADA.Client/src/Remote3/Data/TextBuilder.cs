/*
 * Formats a setpoint for display. When the versioned lookup holds an enum entry for the setpoint's
 * key and exact value, the result is the entry name with the number in parentheses; otherwise it
 * is the number alone, in the current culture.
 */
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.Commons.Enum;
using System.Collections.Generic;
using System.Globalization;

namespace MELTELIO.SCADA.Client.Remote3.Data;

public static class TextBuilder
{
    public static string BuildTextSetpoint
    (
        Versionable<Dictionary<ushort, Dictionary<double, ControlLogEnum>>> controlLogEnums,
        byte idSetpoint,
        ControlType controlType, 
        double setPoint
    )
    {
        // A null layer or a missing key falls through to the plain number. The outer key comes
        // from Calculator.ToKey, and the inner lookup matches the double exactly.
        if 
        (
            controlLogEnums is not null 
         && controlLogEnums.Data is not null
         && controlLogEnums.Data.TryGetValue(Calculator.ToKey(idSetpoint, controlType), out var controlLogEnumsSetpoint)
         && controlLogEnumsSetpoint.TryGetValue(setPoint, out var controlLogEnum)
        )
        {
            return $"{controlLogEnum.Name} ({setPoint})";
        }

        return setPoint.ToString(CultureInfo.CurrentCulture);
    }
}
