/*
 * Turns one battery protection configuration record from the remote DTO into display strings for
 * table cells. The record is set once in the constructor, and each text property rebuilds its
 * string from it on every read, so later changes to the record show up the next time a cell is
 * read. The TimeIndication value decides whether the stored, calculated or offset times feed the
 * switch-off, offset and absolute columns. Most properties return null when their column does not
 * apply. Enum-like columns are translated through lookup tables in Util.TextEnum, falling back to
 * the value's ToString text.
 */
using System;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// ViewModel class for CfgItemBatProt to display texts properly on the TableView's cells
    /// </summary>
    public class CfgItemBatProt
    {
        /// <summary>
        /// Constructor for CfgItemBatProt class
        /// </summary>
        public CfgItemBatProt(RemoteCom.Dto.CfgItemBatProt cfgItemBatProt)
        {
            // Stores the record that every text property reads from. It is not checked for null,
            // so a null argument makes each property getter throw.
            CfgItemBatProtM = cfgItemBatProt;
        }

        /// <summary>
        /// Cfg item of battery protection.
        /// </summary>
        public RemoteCom.Dto.CfgItemBatProt CfgItemBatProtM { get; private set; }

        /// <summary>
        /// Text for the date range of the battery protection item
        /// </summary>
        public string TxtDuration
        {
            get
            {
                // Starting from null matters: in C#, appending to a null string treats it as
                // empty, so the result stays null when there is no start date. The end date is
                // only appended after a start date, so a record with only an end date gives an
                // empty cell. "d" is the current culture's short date pattern, and two dates come
                // out as "start - end".
                string strRet = null;
                if (CfgItemBatProtM.DateTimeStart != null)
                {
                    strRet += CfgItemBatProtM.DateTimeStart.Value.ToString("d");
                    if (CfgItemBatProtM.DateTimeEnd != null)
                        strRet += " - " + CfgItemBatProtM.DateTimeEnd.Value.ToString("d");
                }
                return strRet;
            }

        }

        public string TxtAutomaticSwitchoffStart
        {
            get
            {
                string strRet;

                // The stored TimeStart is shown only for Absolute_Absolute when it has a value.
                // Every other indication, and Absolute_Absolute without TimeStart, falls back to
                // the computed TimeCalcStart, or null if that is missing too. The "hh\\:mm"
                // TimeSpan format prints only the hours and minutes components, so a span of 1 day
                // 02:05 shows as "02:05".
                if (CfgItemBatProtM.TimeIndication == TimeIndication.Absolute_Absolute && CfgItemBatProtM.TimeStart.HasValue)
                    strRet = CfgItemBatProtM.TimeStart.Value.ToString("hh\\:mm");
                else
                    strRet = CfgItemBatProtM.TimeCalcStart.HasValue ? CfgItemBatProtM.TimeCalcStart.Value.ToString("hh\\:mm") : null;

                return strRet;
            }
        }

        public string TxtAutomaticSwitchoffEnd
        {
            get
            {
                string strRet;

                // Mirrors the start column, using TimeEnd and TimeCalcEnd.
                if (CfgItemBatProtM.TimeIndication == TimeIndication.Absolute_Absolute && CfgItemBatProtM.TimeEnd.HasValue)
                    strRet = CfgItemBatProtM.TimeEnd.Value.ToString("hh\\:mm");
                else
                    strRet = CfgItemBatProtM.TimeCalcEnd.HasValue ? CfgItemBatProtM.TimeCalcEnd.Value.ToString("hh\\:mm") : null;

                return strRet;
            }
        }

        /// <summary>
        /// Returns time of sunrise as text with format <see cref="TimeSpan"/> in "hh\\:mm" 
        /// </summary>
        public string TxtTimeSunrise
        {
            get
            {
                var result = CfgItemBatProtM.TimeSunrise == null ?
                    null
                    : CfgItemBatProtM.TimeSunrise.Value.ToString("hh\\:mm");

                return result;
            }
        }

        /// <summary>
        /// Returns time of sunset as text with format <see cref="TimeSpan"/> in "hh\\:mm" 
        /// </summary>
        public string TxtTimeSunset
        {
            get
            {
                var result = CfgItemBatProtM.TimeSunset == null ?
                    null
                    : CfgItemBatProtM.TimeSunset.Value.ToString("hh\\:mm");

                return result;
            }
        }

        /// <summary>
        /// Returns time of offset sunrise as text with format +- <see cref="TimeSpan"/> in "hh\\:mm"
        /// </summary>
        public string TxtTimeOffsetSunrise
        {
            get
            {
                string result = null;

                // Only the indications whose second part is relative fill this column, and the
                // value shown is TimeEnd rather than a calculated time; every other indication
                // leaves it null. The sign is set only for a non-zero offset, and the formatted
                // time is appended to the possibly null result. So TimeEnd 01:30 with a plus
                // indication gives "+01:30", while a zero offset gives "00:00" with no sign.
                switch (CfgItemBatProtM.TimeIndication)
                {
                    case TimeIndication.Absolute_RelativePlusOffset:
                    case TimeIndication.RelativePlusOffset_RelativePlusOffset:
                    case TimeIndication.RelativeMinusOffset_RelativePlusOffset:
                        if (CfgItemBatProtM.TimeEnd != new TimeSpan(0))
                            result = "+";
                        result += CfgItemBatProtM.TimeEnd.Value.ToString("hh\\:mm");
                        break;

                    // Same as the plus group but with a "-" prefix, so 00:45 gives "-00:45".
                    case TimeIndication.Absolute_RelativeMinusOffset:
                    case TimeIndication.RelativePlusOffset_RelativeMinusOffset:
                    case TimeIndication.RelativeMinusOffset_RelativeMinusOffset:
                        if (CfgItemBatProtM.TimeEnd != new TimeSpan(0))
                            result = "-";
                        result += CfgItemBatProtM.TimeEnd.Value.ToString("hh\\:mm");
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// Returns time of offset sunset as text with format +- <see cref="TimeSpan"/> in "hh\\:mm"
        /// </summary>
        public string TxtTimeOffsetSunset
        {
            get
            {
                string result = null;
                // Counterpart of the sunrise offset column, keyed on the first part of the
                // indication and formatting TimeStart with the same sign rules. Indications whose
                // first part is Absolute give null.
                switch (CfgItemBatProtM.TimeIndication)
                {
                    case TimeIndication.RelativePlusOffset_Absolute:
                    case TimeIndication.RelativePlusOffset_RelativePlusOffset:
                    case TimeIndication.RelativePlusOffset_RelativeMinusOffset:
                        if (CfgItemBatProtM.TimeStart != new TimeSpan(0))
                            result = "+";
                        result = result + CfgItemBatProtM.TimeStart.Value.ToString("hh\\:mm");
                        break;

                    case TimeIndication.RelativeMinusOffset_Absolute:
                    case TimeIndication.RelativeMinusOffset_RelativePlusOffset:
                    case TimeIndication.RelativeMinusOffset_RelativeMinusOffset:
                        if (CfgItemBatProtM.TimeStart != new TimeSpan(0))
                            result = "-";
                        result += CfgItemBatProtM.TimeStart.Value.ToString("hh\\:mm");
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// Returns relative interval of the start time as text with format "N2", null for time span indication
        /// </summary>
        public string TxtIntervalRelTimeStart
        {
            get
            {
                // Absolute_Absolute has no relative interval, so the cell is blank. For every
                // other indication, "N2" prints two decimals with the current culture's
                // separators, so 1.5 becomes "1.50" under en-US.
                if (CfgItemBatProtM.TimeIndication == TimeIndication.Absolute_Absolute)
                    return null;

                return CfgItemBatProtM.IntervalRelTimeStart.ToString("N2");
            }
        }

        /// <summary>
        /// Returns relative interval of the end time as text with format "N2", null for time span indication
        /// </summary>
        public string TxtIntervalRelTimeEnd
        {
            get
            {
                // Same rule as the start interval, applied to IntervalRelTimeEnd.
                if (CfgItemBatProtM.TimeIndication == TimeIndication.Absolute_Absolute)
                    return null;

                return CfgItemBatProtM.IntervalRelTimeEnd.ToString("N2");
            }
        }

        /// <summary>
        /// Returns absolute start time as text with format TimeSpan if a variation with absolute start time is used
        /// </summary>
        public string TxtTimeAbsoluteStart
        {
            get
            {
                string result = null;

                // Only the two indications with an absolute start and a relative end fill this
                // column. Absolute_Absolute returns null here, and its TimeStart is shown by
                // TxtAutomaticSwitchoffStart instead.
                switch (CfgItemBatProtM.TimeIndication)
                {
                    case TimeIndication.Absolute_RelativePlusOffset:
                    case TimeIndication.Absolute_RelativeMinusOffset:
                        result = result + CfgItemBatProtM.TimeStart.Value.ToString("hh\\:mm");
                        break;

                    default:
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// Returns absolute end time as text with format TimeSpan if a variation with absolute end time is used
        /// </summary>
        public string TxtTimeAbsoluteEnd
        {
            get
            {
                string result = null;

                // Mirrors the absolute start column: only the relative-start, absolute-end
                // indications show TimeEnd.
                switch (CfgItemBatProtM.TimeIndication)
                {
                    case TimeIndication.RelativePlusOffset_Absolute:
                    case TimeIndication.RelativeMinusOffset_Absolute:
                        result = result + CfgItemBatProtM.TimeEnd.Value.ToString("hh\\:mm");
                        break;

                    default:
                        break;
                }

                return result;
            }
        }

        public string TxtSensorSource
        {
            get
            {
                string strSensorSourceTxt;
                // Looks up the display text for the sensor source. A value missing from the table
                // falls back to its ToString text instead of leaving the cell empty.
                if (!Util.TextEnum.TxtsSensorSourceBatProtection.TryGetValue(CfgItemBatProtM.SensorSource, out strSensorSourceTxt))
                    return CfgItemBatProtM.SensorSource.ToString();

                return strSensorSourceTxt;
            }
        }

        public string TxtCompareOperator
        {
            get
            {
                string strCompareOperatorTxt;
                // Same lookup-with-fallback pattern, using the compare operator table.
                if (!Util.TextEnum.TxtsCompareOperatorBatProtection.TryGetValue(CfgItemBatProtM.CompareOperator, out strCompareOperatorTxt))
                    return CfgItemBatProtM.CompareOperator.ToString();

                return strCompareOperatorTxt;
            }
        }

        public string TxtCtrlMode
        {
            get
            {
                string strCtrlModeTxt;
                // Control mode and default control mode share the TxtsCtrlModeBatProtection table,
                // so both columns show the same text for the same value.
                if (!Util.TextEnum.TxtsCtrlModeBatProtection.TryGetValue(CfgItemBatProtM.CtrlMode, out strCtrlModeTxt))
                    return CfgItemBatProtM.CtrlMode.ToString();

                return strCtrlModeTxt;
            }
        }

        public string TxtCtrlModeDefault
        {
            get
            {
                string strCtrlModeTxt;
                if (!Util.TextEnum.TxtsCtrlModeBatProtection.TryGetValue(CfgItemBatProtM.CtrlModeDefault, out strCtrlModeTxt))
                    return CfgItemBatProtM.CtrlModeDefault.ToString();

                return strCtrlModeTxt;
            }
        }
    }
}
