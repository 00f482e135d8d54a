/*
 * Requests logged data for a set of data-pair keys and decodes the reply into DataLog entries.
 * GetPayload picks the action id from DataLogReq.bInterval and writes the key count, each key and,
 * in plant view, the requested date. SetPayload first checks that the reply echoes that same
 * count, those keys and that date, so DataLogReq must not change between building the request and
 * parsing its reply. It then reads lNegEntryCntPerBlock entries, whose layout depends on view and
 * interval: optional plant id, an error count or a sample count, a date, an optional time, then
 * one timestamped double per key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class DataLogger : Com
    {
        public DataLogger()
            : base("DATLOG", 255)
        {
            SugEntryCntPerBlock = ushort.MaxValue;
            DataLogReq = new DataLogReq();
            DataLogs = new List<DataLog>();
        }

        protected override List<byte> GetPayload()
        {
            List<byte> payload = new List<byte>();
            // An interval not listed in this switch leaves ActionId as it already was.
            switch (DataLogReq.bInterval)
            {
                case MELTELIO.SCADA.Commons.Enum.Interval.Minutes10:
                    ActionId = 77;
                    break;

                case MELTELIO.SCADA.Commons.Enum.Interval.Minute15:
                    ActionId = 78;
                    break;

                case MELTELIO.SCADA.Commons.Enum.Interval.Minute:
                    ActionId = 79;
                    break;

                case MELTELIO.SCADA.Commons.Enum.Interval.Second:
                    ActionId = 61;
                    break;

                case MELTELIO.SCADA.Commons.Enum.Interval._50ms:
                    ActionId = 51;
                    break;

                case MELTELIO.SCADA.Commons.Enum.Interval._1s:
                    ActionId = 67;
                    break;
            }
            // The count goes out as one byte, so more than 255 keys would wrap around.
            payload.Add((byte)DataLogReq.DatPairs.Count);
            foreach (var item in DataLogReq.DatPairs)
            {
                payload.AddRange(BitConverter.GetBytes(item.Key));
            }
            // Only plant view sends a date; DataLogReq.DateTime is nullable and .Value throws
            // InvalidOperationException when it is null.
            if (DataLogReq.bView == View.Plants)
            {
                payload.AddRange(BitConverter.GetBytes((ushort)DataLogReq.DateTime.Value.Year));
                payload.Add((byte)DataLogReq.DateTime.Value.Month);
                payload.Add((byte)DataLogReq.DateTime.Value.Day);
            }
            return payload;
        }

        protected override void SetPayload(List<byte> payload, UInt32 lNegEntryCntPerBlock, UInt16 wNegDataCntPerEntry)
        {
            int idx = 0;
            UInt16 wYear;
            byte bMonth;
            byte bDay;
            byte bHour;
            byte bMin;
            byte bSec;
            // The reply must echo the request's key count and keys in the same order, or parsing
            // stops with CfmDataException before any entry is read.
            if (payload[idx] != DataLogReq.DatPairs.Count)
            {
                throw new CfmDataException("The data pair key count is invalid.");
            }
            idx++;
            foreach (DatPair datPair in DataLogReq.DatPairs)
            {
                if (datPair.Key != BitConverter.ToUInt32(payload.ToArray(), idx))
                {
                    throw new CfmDataException("The data pair key is invalid.");
                }
                idx += 4;
            }
            // Reset so that views and intervals which carry no date or time start from zero.
            wYear = 0;
            bMonth = 0;
            bDay = 0;
            bHour = 0;
            bMin = 0;
            bSec = 0;
            if (DataLogReq.bView == View.Plants)
            {
                wYear = BitConverter.ToUInt16(payload.ToArray(), idx);
                idx += 2;
                bMonth = payload[idx];
                idx++;
                bDay = payload[idx];
                idx++;
                if (wYear != DataLogReq.DateTime.Value.Year
                    || bMonth != DataLogReq.DateTime.Value.Month
                    || bDay != DataLogReq.DateTime.Value.Day)
                {
                    throw new CfmDataException("The date is invalid.");
                }
            }
            // Each reply replaces the previous list rather than appending to it.
            DataLogs.Clear();
            for (UInt16 e = 0; e < lNegEntryCntPerBlock; e++)
            {
                DataLog dl = new DataLog();
                // Entry header: the plant id is present only in plant view.
                if (DataLogReq.bView == View.Plants)
                {
                    dl.bPlantId = payload[idx];
                    idx++;
                }
                // _50ms and Second entries carry a one-byte error count; the other four intervals
                // carry a four-byte sample count instead.
                if (DataLogReq.bInterval == MELTELIO.SCADA.Commons.Enum.Interval._50ms
                    || DataLogReq.bInterval == MELTELIO.SCADA.Commons.Enum.Interval.Second)
                {
                    dl.bErrCnt = payload[idx];
                    idx++;
                }
                if (DataLogReq.bInterval == MELTELIO.SCADA.Commons.Enum.Interval.Minutes10
                    || DataLogReq.bInterval == MELTELIO.SCADA.Commons.Enum.Interval.Minute15
                    || DataLogReq.bInterval == MELTELIO.SCADA.Commons.Enum.Interval.Minute
                    || DataLogReq.bInterval == MELTELIO.SCADA.Commons.Enum.Interval._1s)
                {   // sampling count
                    dl.lCntSamples = BitConverter.ToUInt32(payload.ToArray(), idx);
                    idx += 4;   // ulong is 32 bit in Codesys
                }
                // Every entry has a date; only _50ms and Second add hour, minute and second, the
                // rest are taken as midnight.
                wYear = BitConverter.ToUInt16(payload.ToArray(), idx);
                idx += 2;
                bMonth = payload[idx];
                idx++;
                bDay = payload[idx];
                idx++;
                if (DataLogReq.bInterval == MELTELIO.SCADA.Commons.Enum.Interval._50ms
                    || DataLogReq.bInterval == MELTELIO.SCADA.Commons.Enum.Interval.Second)
                {
                    bHour = payload[idx];
                    idx++;
                    bMin = payload[idx];
                    idx++;
                    bSec = payload[idx];
                    idx++;
                }
                else
                {
                    bHour = 0;
                    bMin = 0;
                    bSec = 0;
                }
                // dl.DateTime can come back null, which is why the sample loop below checks
                // HasValue.
                dl.DateTime = ToValidDateTime(wYear, bMonth, bDay, bHour, bMin, bSec, 0);
                // One sample per requested key. Example for Minute in plant view with two keys:
                // entry header is 1 + 4 + 4 = 9 bytes, each sample is 4 date + 3 time + 8 value =
                // 15 bytes, so the entry takes 39 bytes.
                for (byte b = 0; b < DataLogReq.DatPairs.Count; b++)
                {
                    DataLogSample dls = new DataLogSample();
                    // Minute-based intervals carry a date per sample; otherwise the entry date is
                    // reused, and if that is null the header bytes read above stay in wYear,
                    // bMonth and bDay.
                    switch (DataLogReq.bInterval)
                    {
                        case Interval.Minutes10:
                        case Interval.Minute15:
                        case Interval.Minute:
                            wYear = BitConverter.ToUInt16(payload.ToArray(), idx);
                            idx += 2;
                            bMonth = payload[idx];
                            idx++;
                            bDay = payload[idx];
                            idx++;
                            break;
                        default:
                            if (dl.DateTime.HasValue)
                            {
                                wYear = (ushort)dl.DateTime.Value.Year;
                                bMonth = (byte)dl.DateTime.Value.Month;
                                bDay = (byte)dl.DateTime.Value.Day;
                            }
                            break;
                    }
                    // Minute-based intervals and _1s carry a time per sample; _50ms and Second
                    // reuse the entry time.
                    switch (DataLogReq.bInterval)
                    {
                        case Interval.Minutes10:
                        case Interval.Minute15:
                        case Interval.Minute:
                        case Interval._1s:
                            bHour = payload[idx];
                            idx++;
                            bMin = payload[idx];
                            idx++;
                            bSec = payload[idx];
                            idx++;
                            break;
                        default:
                            if (dl.DateTime.HasValue)
                            {
                                bHour = (byte)dl.DateTime.Value.Hour;
                                bMin = (byte)dl.DateTime.Value.Minute;
                                bSec = (byte)dl.DateTime.Value.Second;
                            }
                            break;
                    }
                    dls.DateTime = ToValidDateTime(wYear, bMonth, bDay, bHour, bMin, bSec, 0);
                    // Each value is an 8-byte double read right after its timestamp.
                    dls.Value = BitConverter.ToDouble(payload.ToArray(), idx);
                    idx += 8;
                    dl.dataLogSamples.Add(dls);
                }
                DataLogs.Add(dl);
            }
        }

        public DataLogReq DataLogReq { get; set; }
        public List<DataLog> DataLogs { get; set; }
    }
}
