/*
 * Formats values for display: durations as hours:mm:ss text, and process error codes as enum text
 * followed by the numeric code. Both GetTxtProcErr overloads pick a text table by process class
 * name. The ErrorCode overload converts through byte to Com.processErrCode.
 */
namespace MELTELIO.SCADA.Client.Remote3.Data
{
    using System;
    using MELTELIO.SCADA.Client.Protocol;
    using MELTELIO.SCADA.Commons.Enum;
    using MELTELIO.SCADA.RemoteCom.Dto;
    using MELTELIO.SCADA.Util;

    public class Converter
    {
        public static string GetTxtTimeSpan(object value, Interval? interval = null)
        {
            string ret = null;

            TimeSpan? timeSpan = null;

            double? dValue = null;
            // A TimeSpan is used directly. A double, uint or long needs an interval to convert.
            // Any other type, or a number without an interval, returns null.
            if (value is TimeSpan) timeSpan = (TimeSpan)value;
            if (value is double) dValue = (double)value;
            if (value is uint) dValue = (uint)value;
            if (value is long) dValue = (long)value;

            if (dValue != null && interval != null)
            {
                switch (interval)
                {
                    case Interval.Second:
                        // Values outside the TimeSpan range leave timeSpan null, so the method
                        // returns null.
                        if (dValue.Value > TimeSpan.MinValue.TotalSeconds && dValue.Value < TimeSpan.MaxValue.TotalSeconds)
                        {
                            timeSpan = TimeSpan.FromSeconds(dValue.Value);
                        }
                        break;

                    case Interval.Minute:
                        if (dValue.Value > TimeSpan.MinValue.TotalMinutes && dValue.Value < TimeSpan.MaxValue.TotalMinutes)
                        {
                            timeSpan = TimeSpan.FromMinutes(dValue.Value);
                        }
                        break;

                    case Interval.Hour:
                        if (dValue.Value > TimeSpan.MinValue.TotalHours && dValue.Value < TimeSpan.MaxValue.TotalHours)
                        {
                            timeSpan = TimeSpan.FromHours(dValue.Value);
                        }
                        break;
                }
            }

            if (timeSpan != null)
            {
                // TotalHours is truncated, so days fold into the hour count. For example, 90061
                // seconds gives 25 hours and the text 25:01:01. Hours under 10 are padded, as in
                // 05:00:00, and N0 adds culture group separators from 1000 hours up.
                uint hours = (uint)timeSpan.Value.TotalHours;
                ret += hours < 10 ? hours.ToString("00") : hours.ToString("N0");
                ret += timeSpan.Value.ToString(@"\:mm\:ss");
            }

            return ret;
        }

        public static string GetTxtProcErr(Com.processErrCode? processErrCode, string classNameProcess = "")
        {
            // The enum text lookup runs even when processErrCode is null.
            string txt = EnumProvider.GetTxtEnum(TextEnum.TxtsProcessErrCode[classNameProcess], processErrCode);
            if (processErrCode != null)
            {
                // Appends the byte code in parentheses, for example " (3)".
                txt += " (" + ((byte)processErrCode).ToString() + ")";
            }
            return txt;
        }

        public static string GetTxtProcErr(ErrorCode? processErrCode, string classNameProcess = "")
        {
            // Returns null when no code is given, instead of looking up text.
            return processErrCode != null ?
                $"{EnumProvider.GetTxtEnum(TextEnum.TxtsProcessErrCode[classNameProcess], (Com.processErrCode?)(byte)processErrCode)}  ({(byte)processErrCode})" : null;
        }
    }
}
