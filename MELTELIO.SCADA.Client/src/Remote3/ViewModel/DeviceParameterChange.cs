/*
 * Wraps one plant parameter record for display and editing, and looks up its configuration each
 * time a property is read. Each configuration-based property takes the application's current SCADA
 * configuration and finds the entry for the record's control type, then for its key. When either
 * lookup misses, the property falls back to null, the plain number or a translated "Not
 * available". Value turns the stored number into text according to the entry's presentation, and
 * its setter parses text back through GetValue, so the two have to agree on the text forms. The
 * favourite flag reads and writes a per-control-type key set held in the application's data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class DeviceParameterChange
    {
        public DeviceParameterChange(ParameterPlant deviceParameterChange)
        {
            DeviceParameterChangeM = deviceParameterChange;
        }

        /// <summary>
        /// The wrapped record. The configuration lookups use its ControlType and Key, and the Value
        /// setter changes its Value and IsValueSet.
        /// </summary>
        public ParameterPlant DeviceParameterChangeM { get; }

        /// <summary>
        /// Null rather than false when the control type or key has no configuration entry, so a
        /// view can tell an unknown parameter from one whose entry says false.
        /// </summary>
        public bool? IsDiscontinued =>
            (System.Windows.Application.Current as applicationRemote).DataApp.CfgScada.ParamCfgsVers
            ?.TryGetValue(DeviceParameterChangeM.ControlType, out var paramCfgsVers) == true
            && paramCfgsVers.CfgsParameter.TryGetValue(DeviceParameterChangeM.Key, out var cfgParamater)
                ? cfgParamater.IsDiscontinued
                : (bool?)null;

        /// <summary>
        /// Like the other lookup properties, this is null when ParamCfgsVers is null or has no
        /// entry for the control type or the key.
        /// </summary>
        public string Description =>
            (System.Windows.Application.Current as applicationRemote).DataApp.CfgScada.ParamCfgsVers
            ?.TryGetValue(DeviceParameterChangeM.ControlType, out var paramCfgsVers) == true
            && paramCfgsVers.CfgsParameter.TryGetValue(DeviceParameterChangeM.Key, out var cfgParamater)
                ? cfgParamater.Description
                : null;

        public string Value
        {
            get
            {
                // Starts as null, and += on a null string yields just the appended text, so each
                // case builds the whole result.
                string strValue = null;

                // Without a configuration entry the presentation is unknown, and the number is
                // shown as plain text in the else branch.
                if ((System.Windows.Application.Current as applicationRemote).DataApp.CfgScada.ParamCfgsVers
                    ?.TryGetValue(DeviceParameterChangeM.ControlType, out var paramCfgsVers) == true
                    && paramCfgsVers.CfgsParameter.TryGetValue(DeviceParameterChangeM.Key,
                        out var cfgParamater))
                    switch (cfgParamater.Presentation)
                    {
                        case Presentation.Hexadecimal:
                            // The value is cast to uint before hex formatting, so 255 becomes
                            // "0xFF".
                            strValue += $"0x{(uint)DeviceParameterChangeM.Value:X}";
                            break;

                        case Presentation.Binary:
                            // Convert.ToString has a base-2 overload for long but not for uint,
                            // and going through long keeps values above int.MaxValue positive; 5
                            // becomes "101".
                            strValue += Convert.ToString((long)(uint)DeviceParameterChangeM.Value, 2);
                            break;

                        case Presentation.Enum:
                            string txtVal = null;
                            // The text comes from a three-level id table, keyed by control type,
                            // then key, then value, and the id found there is looked up in Txts.
                            // Any missing level leaves txtVal null.
                            if ((System.Windows.Application.Current as applicationRemote)
                                    .DataApp.CfgScada.MgmtParamCfgValue is { } mgmtCfgVal)
                                if (mgmtCfgVal.Ids.ContainsKey(DeviceParameterChangeM.ControlType)
                                    && mgmtCfgVal.Ids[DeviceParameterChangeM.ControlType]
                                        .ContainsKey(DeviceParameterChangeM.Key)
                                    && mgmtCfgVal.Ids[DeviceParameterChangeM.ControlType][DeviceParameterChangeM.Key]
                                        .ContainsKey(DeviceParameterChangeM.Value))
                                {
                                    var id = mgmtCfgVal.Ids[DeviceParameterChangeM.ControlType][
                                        DeviceParameterChangeM.Key][DeviceParameterChangeM.Value];
                                    if (mgmtCfgVal.Txts.ContainsKey(id))
                                        txtVal = $"{mgmtCfgVal.Txts[id]} ({DeviceParameterChangeM.Value.ToString()})";
                                }

                            // With no text found, only the number is shown.
                            strValue += txtVal != null ? txtVal : DeviceParameterChangeM.Value.ToString();

                            break;

                        case Presentation.MinuteOfDay:
                            // For example, 90 minutes gives "01:30".
                            strValue = TimeSpan.FromMinutes(DeviceParameterChangeM.Value).ToString("hh\\:mm");
                            break;

                        case Presentation.MinuteOfWeek:
                            // The minutes are added to a fixed date that falls on a Monday, so 0
                            // is Monday 00:00 and 1530 is Tuesday 01:30. The day is shown with the
                            // culture's abbreviated day name, such as "Tue 01:30".
                            strValue = (new DateTime(2013, 3, 4) +
                                        TimeSpan.FromMinutes(DeviceParameterChangeM.Value))
                                .ToString("ddd HH:mm");
                            break;

                        case Presentation.Date:
                            // The hundreds and the last two digits become two two-digit fields, so
                            // 1203 gives "12.03.".
                            strValue +=
                                $"{DeviceParameterChangeM.Value / 100:00}.{DeviceParameterChangeM.Value % 100:00}.";
                            break;

                        default:
                            strValue += DeviceParameterChangeM.Value.ToString();
                            break;
                    }
                else
                    strValue += DeviceParameterChangeM.Value.ToString();

                return strValue;
            }
            // Takes an edited value back in the form the getter shows it (see GetValue); text in no
            // such form leaves the value as it was.
            set
            {
                // With no configuration entry the presentation passed is null, so only "0x" hex
                // text or a plain number is accepted. The record is changed, and IsValueSet set,
                // only when parsing succeeds.
                if (GetValue(value, (System.Windows.Application.Current as applicationRemote).DataApp.CfgScada.ParamCfgsVers
                        ?.TryGetValue(DeviceParameterChangeM.ControlType, out var paramCfgsVers) == true
                        && paramCfgsVers.CfgsParameter.TryGetValue(DeviceParameterChangeM.Key, out var cfgParamater)
                        ? cfgParamater.Presentation
                        : null) is double number)
                {
                    DeviceParameterChangeM.Value = number;
                    DeviceParameterChangeM.IsValueSet = true;
                }
            }
        }

        /// <summary>
        /// The value of a text in the form that <see cref="Value"/> shows for the presentation:
        /// "0x.." as hexadecimal, the digits of a binary parameter in base 2, "hh:mm" as minute of
        /// the day, "ddd HH:mm" as minute of the week from Monday, "dd.MM." as the two two-digit
        /// fields, "text (n)" as n, else a number; null for a text in none of these forms.
        /// </summary>
        public static double? GetValue(string text, Presentation? presentation)
        {
            // Null becomes an empty string, which no branch accepts, so the result is null.
            text = text?.Trim() ?? "";
            try
            {
                // This is checked before the presentation, so hex text is accepted for every
                // presentation; "0xFF" gives 255.
                if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                    return Convert.ToUInt32(text.Substring(2), 16);
                // A case with a when clause whose pattern fails is skipped, and the plain-number
                // parse below is tried. For example, "Tue 01:30" maps Tue (index 2 counted from
                // Sunday) to day 1 counted from Monday and gives 1440 + 90 = 1530.
                switch (presentation)
                {
                    case Presentation.Binary:
                        // Digits other than 0 and 1 throw a FormatException that is caught below,
                        // so binary text never reaches the plain-number parse.
                        return Convert.ToUInt32(text, 2);

                    case Presentation.Enum when text.EndsWith(")"):
                        // Keeps only what follows the last '(' without the closing bracket, so
                        // "Off (0)" leaves "0", which the break passes on to the final parse.
                        text = text.Substring(text.LastIndexOf('(') + 1).TrimEnd(')');
                        break;

                    // For example, "01:30" gives 90. Text not in hh:mm form goes on to the
                    // plain-number parse.
                    case Presentation.MinuteOfDay when TimeSpan.TryParseExact(text, "hh\\:mm", null, out var time):
                        return time.TotalMinutes;

                    // A day name may hold a space, and the time takes the culture's separator, as "ddd HH:mm" shows them.
                    case Presentation.MinuteOfWeek when text.LastIndexOf(' ') is var idxSpace and > 0
                                                       && Array.IndexOf(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames, text.Substring(0, idxSpace)) is var idxDay and >= 0
                                                       && DateTime.TryParseExact(text.Substring(idxSpace + 1), "HH:mm", null, System.Globalization.DateTimeStyles.None, out var time):
                        // The abbreviated day names start on Sunday, the week of the value on Monday.
                        return (idxDay + 6) % 7 * 1440 + time.TimeOfDay.TotalMinutes;

                    // "12.03." splits into "12", "03" and the empty text after the final dot,
                    // giving 1203. Text with any other number of dots goes on to the plain-number
                    // parse.
                    case Presentation.Date when text.Split('.') is [var high, var low, ""]
                                               && uint.TryParse(high, out var valueHigh) && uint.TryParse(low, out var valueLow):
                        return valueHigh * 100 + valueLow;
                }
                // Parses with the current culture's number format, and text that cannot be parsed
                // gives null.
                return double.TryParse(text, out double number) ? number : null;
            }
            catch (Exception exc) when (exc is FormatException || exc is OverflowException || exc is ArgumentException)
            {
                // Bad hex or binary digits, values above uint.MaxValue and the argument exceptions
                // of Convert all end here, so callers see the single failure value null.
                return null;
            }
        }

        public string Unit =>
            (System.Windows.Application.Current as applicationRemote).DataApp.CfgScada.ParamCfgsVers
            ?.TryGetValue(DeviceParameterChangeM.ControlType, out var paramCfgsVers) == true
            && paramCfgsVers.CfgsParameter.TryGetValue(DeviceParameterChangeM.Key, out var cfgParamater)
                ? cfgParamater.Unit
                : null;

        public string Info =>
            (System.Windows.Application.Current as applicationRemote).DataApp.CfgScada.ParamCfgsVers
            ?.TryGetValue(DeviceParameterChangeM.ControlType, out var paramCfgsVers) == true
            && paramCfgsVers.CfgsParameter.TryGetValue(DeviceParameterChangeM.Key, out var cfgParamater)
                ? cfgParamater.NameShort
                : null;

        public string TxtMainGroup
        {
            get
            {
                // Starts as the translated "Not available" and is replaced only when every lookup
                // below succeeds.
                var txt = (System.Windows.Application.Current as applicationRemote)
                    ?.DataApp.GetTransl("Not available");

                // IdGroup holds the main group in its high byte and the subgroup in its low byte,
                // with 0 meaning no group. GroupsParameter is keyed by the control type cast to
                // byte, so IdGroup 0x0203 selects main group 2.
                if ((System.Windows.Application.Current as applicationRemote)?.DataApp.CfgScada.ParamCfgsVers
                    ?.TryGetValue(DeviceParameterChangeM.ControlType, out var paramCfgsVers) == true
                    && paramCfgsVers.CfgsParameter.TryGetValue(DeviceParameterChangeM.Key, out var cfgParamater)
                    && cfgParamater.IdGroup != 0
                    && (System.Windows.Application.Current as applicationRemote)
                        ?.DataApp.CfgScada.GroupsParameter?.TryGetValue((byte)DeviceParameterChangeM.ControlType,
                            out var mainGroup) == true
                    && mainGroup.TryGetValue((byte)(cfgParamater.IdGroup >> 8), out var group))
                    txt = group.NameEn;

                return txt;
            }
        }

        public string TxtSubGroup
        {
            get
            {
                var txt = (System.Windows.Application.Current as applicationRemote)
                    ?.DataApp.GetTransl("Not available");

                if ((System.Windows.Application.Current as applicationRemote)?.DataApp.CfgScada.ParamCfgsVers
                    ?.TryGetValue(DeviceParameterChangeM.ControlType, out var paramCfgsVers) == true
                    && paramCfgsVers.CfgsParameter.TryGetValue(DeviceParameterChangeM.Key, out var cfgParamater)
                    && cfgParamater.IdGroup != 0
                    && (System.Windows.Application.Current as applicationRemote)
                        ?.DataApp.CfgScada.GroupsParameter?.TryGetValue((byte)DeviceParameterChangeM.ControlType,
                            out var mainGroup) == true
                    && mainGroup.TryGetValue((byte)(cfgParamater.IdGroup >> 8), out var group))
                {
                    // The low byte of 0x0203 gives subgroup 3. Subgroup 0, a null subgroup table
                    // or a missing subgroup keeps "Not available".
                    var idSubGroup = (byte)(cfgParamater.IdGroup & 0xFF);

                    if (idSubGroup != 0 && group.PlantParameterSubGroups != null &&
                        group.PlantParameterSubGroups.TryGetValue(idSubGroup,
                            out var subGroup))
                        txt = subGroup.NameEn;
                }

                return txt;
            }
        }

        /// <summary>
        /// For example, Description "Pressure" with Unit "bar" gives "Pressure [bar]"; when Unit is
        /// null the result is just the description.
        /// </summary>
        public string DescUnit => Unit != null ? Description + $" [{Unit}]" : Description;

        /// <summary>
        /// Passes the record's error code to the shared converter under the "PLANTPAR" category.
        /// </summary>
        public string TxtProcessErrCode => Converter.GetTxtProcErr(DeviceParameterChangeM.ErrorCode, "PLANTPAR");

        public bool IsFavourite
        {
            // False when the control type has no key set yet.
            get => (System.Windows.Application.Current as applicationRemote).DataApp.PlantParameterFavourites
                       .TryGetValue(
                           DeviceParameterChangeM.ControlType, out var keys) &&
                   keys.Contains(DeviceParameterChangeM.Key);
            set
            {
                var favorites = (System.Windows.Application.Current as applicationRemote).DataApp
                    .PlantParameterFavourites;
                // keys stays null when the control type has no entry.
                favorites.TryGetValue(DeviceParameterChangeM.ControlType, out var keys);

                if (value)
                {
                    if (keys == null)
                    {
                        // The set is created on the first favourite of a control type and stored
                        // before the key is added.
                        keys = new HashSet<ushort>();
                        favorites[DeviceParameterChangeM.ControlType] = keys;
                    }

                    // Adding a key that is already present has no effect.
                    keys.Add(DeviceParameterChangeM.Key);
                }
                else
                {
                    if (keys != null)
                    {
                        keys.Remove(DeviceParameterChangeM.Key);

                        // A set emptied here is removed, so this setter leaves no empty set behind
                        // for a control type.
                        if (!keys.Any())
                            favorites.Remove(DeviceParameterChangeM.ControlType);
                    }
                }
            }
        }
    }
}
