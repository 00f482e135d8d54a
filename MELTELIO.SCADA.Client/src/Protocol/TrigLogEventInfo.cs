/*
 * Requests the description of one trigger-log event and parses it into TrigLogEvt. GetPayload
 * sends a 10-byte request built from ReqTrigLogEvt: year (2 bytes), month, day, hour, minute,
 * second, plant id and SugEntryCntPerBlock (2 bytes). SetPayload first checks that the reply
 * echoes the same date, time and plant id. It then reads the channel keys, sample rate, sample
 * count, file index, channel count, plant code, entries per block and block count. TrigLogEventDat
 * uses the resulting counts to parse the sample blocks.
 */
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class TrigLogEventInfo : Com
    {
        /// <summary>
        /// The number of channel keys read from a reply of any length other than 104 bytes.
        /// </summary>
        public const byte CNT_MAX_CHANNELS_TRIGGER_LOG = 98;

        public ReqTrigLogEvt ReqTrigLogEvt { get; set; }

        public TrigLogEvt TrigLogEvt { get; set; }

        public TrigLogEventInfo() : base("TRIGLOG", 162)
        {
            ReqTrigLogEvt = new ReqTrigLogEvt();
            TrigLogEvt = new TrigLogEvt();
        }

        protected override System.Collections.Generic.List<byte> GetPayload()
        {
            List<byte> payload = new List<byte>();
            // ReqTrigLogEvt.DateTime must be set, because .Value on a null DateTime throws
            // InvalidOperationException.
            payload.AddRange(System.BitConverter.GetBytes((ushort)ReqTrigLogEvt.DateTime.Value.Year));
            payload.Add((byte)ReqTrigLogEvt.DateTime.Value.Month);
            payload.Add((byte)ReqTrigLogEvt.DateTime.Value.Day);
            payload.Add((byte)ReqTrigLogEvt.DateTime.Value.Hour);
            payload.Add((byte)ReqTrigLogEvt.DateTime.Value.Minute);
            payload.Add((byte)ReqTrigLogEvt.DateTime.Value.Second);
            payload.Add(ReqTrigLogEvt.PlantId);/* This is the wind turbine address. */
            payload.AddRange(System.BitConverter.GetBytes(ReqTrigLogEvt.SugEntryCntPerBlock));
            return payload;
        }

        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            int iPayloadIdx = 0;
            ushort wDateTimeYear = 0;
            byte bDateTimeMonth = 0;
            byte bDateTimeDay = 0;
            byte bDateTimeHour = 0;
            byte bDateTimeMinute = 0;
            byte bDateTimeSecond = 0;
            byte bDataChCnt;
            byte bChId;
            
            wDateTimeYear = System.BitConverter.ToUInt16(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 2;
            bDateTimeMonth = payload[iPayloadIdx];
            iPayloadIdx += 1;
            bDateTimeDay = payload[iPayloadIdx];
            iPayloadIdx += 1;
            bDateTimeHour = payload[iPayloadIdx];
            iPayloadIdx += 1;
            bDateTimeMinute = payload[iPayloadIdx];
            iPayloadIdx += 1;
            bDateTimeSecond = payload[iPayloadIdx];
            iPayloadIdx += 1;
            // The reply must echo the request's date and time exactly, down to the second, so
            // ReqTrigLogEvt.DateTime must still hold the value that was sent.
            if (wDateTimeYear != ReqTrigLogEvt.DateTime.Value.Year || bDateTimeMonth != ReqTrigLogEvt.DateTime.Value.Month ||
                bDateTimeDay != ReqTrigLogEvt.DateTime.Value.Day || bDateTimeHour != ReqTrigLogEvt.DateTime.Value.Hour ||
                bDateTimeMinute != ReqTrigLogEvt.DateTime.Value.Minute || bDateTimeSecond != ReqTrigLogEvt.DateTime.Value.Second)
            {
                throw new CfmDataException("The date and time is invalid.");
            }
            if (payload[iPayloadIdx] != ReqTrigLogEvt.PlantId)
            {
                throw new CfmDataException("The plant id is invalid.");
            }
            iPayloadIdx += 1;

            // Cleared first, so keys from an earlier reply do not accumulate.
            TrigLogEvt.ChannelKeys.Clear();

            // The reply size selects the layout: 8 echo bytes + 40 keys × 2 + 16 trailing bytes =
            // 104. Every other size is read as 98 keys, which needs 8 + 196 + 16 = 220 bytes.
            bDataChCnt = payload.Count == 104 ? (byte)40 : CNT_MAX_CHANNELS_TRIGGER_LOG;
            
            for (bChId = 0; bChId < bDataChCnt; bChId++)
            {
                TrigLogEvt.ChannelKeys.Add(System.BitConverter.ToUInt16(payload.ToArray(), iPayloadIdx));
                iPayloadIdx += 2;
            }

            TrigLogEvt.wSampleRate = System.BitConverter.ToUInt16(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 2;
            TrigLogEvt.wSampleCnt = System.BitConverter.ToUInt16(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 2;
            TrigLogEvt.lFileIdx = System.BitConverter.ToUInt32(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 4;
            TrigLogEvt.bChannelCnt = payload[iPayloadIdx];
            iPayloadIdx += 1;
            TrigLogEvt.bPlantCode = payload[iPayloadIdx];
            iPayloadIdx += 1;
            // Two bytes are skipped between the plant code and the entries-per-block field.
            iPayloadIdx += 2; // no boolean
            TrigLogEvt.wNegEntryCntPerBlock = System.BitConverter.ToUInt16(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 2;
            // This is the last field, so the index is not advanced.
            TrigLogEvt.wBlockCnt = System.BitConverter.ToUInt16(payload.ToArray(), iPayloadIdx);
        }
    }
}
