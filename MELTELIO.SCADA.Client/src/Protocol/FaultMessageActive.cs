/*
 * Reads active fault messages one block at a time. GetPayload sends the requested block as the
 * 1-based number ReqBlockIdx + 1. SetPayload skips the first two bytes, reads the total block
 * count into BlockCnt and decodes a single message: timestamp, plant id, four status and info
 * words, error and warning flags, text, three telephone-number flags and the active flag. Messages
 * is cleared first, so it holds only the message from the latest block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class FaultMessageActive : Com
    {
        /// <summary>
        /// One less than the 200 used as the text width in SetPayload.
        /// </summary>
        public const byte bCNT_BYTES_TXT_FAULT_MESSAGE_ACTIVE = 200 - 1;

        public FaultMessageActive()
            : base("FAULTMSG", 147)
        {
            Messages = new List<Message>();
        }

        protected override List<byte> GetPayload()
        {
            List<byte> payload = new List<byte>();
            // Example: ReqBlockIdx 0 is sent as block number 1, as two bytes.
            payload.AddRange(BitConverter.GetBytes((UInt16)(ReqBlockIdx + 1)));
            return payload;
        }

        protected override void SetPayload(List<byte> payload, UInt32 lNegEntryCntPerBlock, UInt16 wNegDataCntPerEntry)
        {
            // The first two bytes are skipped and not checked.
            int idx = 0 + 2;
            Messages.Clear();
            BlockCnt = BitConverter.ToUInt16(payload.ToArray(), idx);
            idx += 2;
            Message msg = new Message();
            // The timestamp is built by adding year − 1, month − 1 and day − 1 to DateTime tick 0,
            // so the field values map straight onto the calendar; a zero year makes AddYears(-1)
            // throw because it would fall before DateTime.MinValue.
            DateTime dt = new DateTime(0);
            dt = dt.AddYears(BitConverter.ToUInt16(payload.ToArray(), idx) - 1); idx += 2;
            dt = dt.AddMonths(payload[idx] - 1);
            idx++;
            dt = dt.AddDays(payload[idx] - 1);
            idx++;
            dt = dt.AddHours(payload[idx]);
            idx++;
            dt = dt.AddMinutes(payload[idx]);
            idx++;
            dt = dt.AddSeconds(payload[idx]);
            idx++;
            msg.Evt.DateTime = dt;
            msg.bPlantId = payload[idx];
            idx++;
            msg.Evt.wMainStatus = BitConverter.ToUInt16(payload.ToArray(), idx);
            idx += 2;
            msg.Evt.wAddStatus = BitConverter.ToUInt16(payload.ToArray(), idx);
            idx += 2;
            msg.Evt.wMainInfo = BitConverter.ToUInt16(payload.ToArray(), idx);
            idx += 2;
            msg.Evt.wAddInfo = BitConverter.ToUInt16(payload.ToArray(), idx);
            idx += 2;
            msg.Evt.oIsErrorMsg = payload[idx] != 0;
            idx++;
            msg.Evt.oIsWarnMsg = payload[idx] != 0;
            idx++;
            // The text is read with width 200 through ToString, which takes idx by reference; the
            // flags that follow are read at whatever idx it leaves.
            msg.Text = ToString(payload, ref idx, 200);
            msg.oIsTelephoneNumber1 = payload[idx] != 0;
            idx++;
            msg.oIsTelephoneNumber2 = payload[idx] != 0;
            idx++;
            msg.oIsTelephoneNumber3 = payload[idx] != 0;
            idx++;
            msg.oIsActive = payload[idx] != 0;
            idx++;
            Messages.Add(msg);
        }

        public List<Message> Messages { get; set; }
    }
}
