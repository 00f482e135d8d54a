/*
 * Requests the current data logger values for a set of keys and parses the reply into one DataLog.
 * GetPayload picks the action id from ReportReqCurr.bInterval and sends the key count followed by
 * the keys. SetPayload reads a 4-byte sample count, checks that the key count and keys are echoed,
 * then reads one timestamped double per key. Minute-based intervals send a date with each sample;
 * _1s sends only the time. Example for Minute with one key: 4 + 1 + 4 + (4 + 3 + 8) = 24 bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class DataLoggerAct : Com
    {
        public DataLoggerAct()
            : base("DATLOG", 255)
        {
            ReportReqCurr = new DataLogReq();
        }

        protected override List<byte> GetPayload()
        {
            List<byte> payload = new List<byte>();
            // Second and _50ms are not mapped here, so for them ActionId keeps its earlier value.
            switch (ReportReqCurr.bInterval)
            {
                case MELTELIO.SCADA.Commons.Enum.Interval.Minutes10:
                    ActionId = 68;
                    break;

                case MELTELIO.SCADA.Commons.Enum.Interval.Minute15:
                    ActionId = 69;
                    break;

                case MELTELIO.SCADA.Commons.Enum.Interval.Minute:
                    ActionId = 70;
                    break;

                case MELTELIO.SCADA.Commons.Enum.Interval._1s:
                    ActionId = 63;
                    break;
            }
            payload.Add((byte)ReportReqCurr.DatPairs.Count);
            foreach (var item in ReportReqCurr.DatPairs)
            {
                payload.AddRange(BitConverter.GetBytes(item.Key));
            }
            return payload;
        }

        protected override void SetPayload(List<byte> payload, UInt32 lNegEntryCntPerBlock, UInt16 wNegDataCntPerEntry)
        {
            // A fresh DataLog on every reply, so a reference held from an earlier reply is never
            // changed.
            DataLogCurr = new DataLog();
            int idx = 0;
            DataLogCurr.lCntSamples = BitConverter.ToUInt32(payload.ToArray(), idx);
            idx += 4;   // ulong is 32 bit in Codesys
            // A count or key mismatch throws CfmDataException before any sample is read.
            if (payload[idx] != ReportReqCurr.DatPairs.Count)
            {
                throw new CfmDataException("The data pair key count is invalid.");
            }
            idx++;
            foreach (var item in ReportReqCurr.DatPairs)
            {
                if (item.Key != BitConverter.ToUInt32(payload.ToArray(), idx))
                {
                    throw new CfmDataException("The data pair key is invalid.");
                }
                idx += 4;
            }
            for (byte b = 0; b < ReportReqCurr.DatPairs.Count; b++)
            {
                DataLogSample dls = new DataLogSample();
                // Year 1, month 1, day 1 are kept when the reply carries no date, which is the
                // case for _1s.
                UInt16 wYear = 1;
                byte bMonth = 1;
                byte bDay = 1;
                switch (ReportReqCurr.bInterval)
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
                }
                byte bHour = payload[idx];
                idx++;
                byte bMin = payload[idx];
                idx++;
                byte bSec = payload[idx];
                idx++;
                dls.DateTime = ToValidDateTime(wYear, bMonth, bDay, bHour, bMin, bSec, 0);
                dls.Value = BitConverter.ToDouble(payload.ToArray(), idx);
                idx += 8;
                DataLogCurr.dataLogSamples.Add(dls);
            }
        }

        public DataLogReq ReportReqCurr { get; set; }
        public DataLog DataLogCurr { get; set; }
    }
}
