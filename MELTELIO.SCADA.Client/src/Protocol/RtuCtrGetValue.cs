/*
 * Parses the RTU controller's operating values into RtuCtrlOpVals, reading strictly by offset.
 * First come eight single bytes: the first is a fault flag where non-zero means true, and the
 * other seven are kept as raw codes. Then come nineteen eight-byte doubles, decoded with
 * BitConverter in platform byte order. The layout spans 8 + 19 × 8 = 160 bytes. A shorter reply
 * throws from the indexer or from BitConverter partway through, after the earlier fields have
 * already been assigned.
 */
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class RtuCtrGetValue : Com
    {
        public RtuCtrlOpVals RtuCtrlOpVals { get; set; }

        public RtuCtrGetValue() : base("RTU", 101)
        {
            RtuCtrlOpVals = new RtuCtrlOpVals();
        }

        /// <summary>
        /// lNegEntryCntPerBlock and wNegDataCntPerEntry play no part in this parse.
        /// </summary>
        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            int iPayloadIdx = 0;
            RtuCtrlOpVals.oIsCtrlFaulty = payload[iPayloadIdx++] != 0;
            RtuCtrlOpVals.bErrId = payload[iPayloadIdx++];
            RtuCtrlOpVals.bErr = payload[iPayloadIdx++];
            RtuCtrlOpVals.bModePower = payload[iPayloadIdx++];
            RtuCtrlOpVals.bStatusPower = payload[iPayloadIdx++];
            RtuCtrlOpVals.bModeReactPower = payload[iPayloadIdx++];
            RtuCtrlOpVals.bStatusReactPower = payload[iPayloadIdx++];
            RtuCtrlOpVals.bWecCtrl = payload[iPayloadIdx++];
            // Doubles start at offset 8. Each read converts the list to an array, and the index
            // then moves past the eight bytes of a double.
            RtuCtrlOpVals.dSampleRate = BitConverter.ToDouble(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 8;
            RtuCtrlOpVals.dInfoNap = BitConverter.ToDouble(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 8;
            RtuCtrlOpVals.dSetPointPower = BitConverter.ToDouble(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 8;
            RtuCtrlOpVals.dSetPointReactPower_Power = BitConverter.ToDouble(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 8;
            RtuCtrlOpVals.dSetPointReactPower = BitConverter.ToDouble(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 8;
            RtuCtrlOpVals.dSetValFreqPower = BitConverter.ToDouble(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 8;
            // Offset 56: the measured values begin after six set-point doubles.
            RtuCtrlOpVals.dValPower = BitConverter.ToDouble(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 8;
            RtuCtrlOpVals.dValReactPower_Power = BitConverter.ToDouble(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 8;
            RtuCtrlOpVals.dValReactPower = BitConverter.ToDouble(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 8;
            RtuCtrlOpVals.dValVoltage = BitConverter.ToDouble(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 8;
            RtuCtrlOpVals.dValFreq = BitConverter.ToDouble(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 8;
            RtuCtrlOpVals.dSetValPower = BitConverter.ToDouble(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 8;
            RtuCtrlOpVals.dSetValReactPower_Power = BitConverter.ToDouble(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 8;
            RtuCtrlOpVals.dSetValReactPower = BitConverter.ToDouble(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 8;
            // Offset 120: the five Wec set points close the layout.
            RtuCtrlOpVals.dWecSetPointPower = BitConverter.ToDouble(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 8;
            RtuCtrlOpVals.dWecSetPointReactPower_Power = BitConverter.ToDouble(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 8;
            RtuCtrlOpVals.dWecSetPointReactPower = BitConverter.ToDouble(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 8;
            RtuCtrlOpVals.dWecSetPointFreqPower = BitConverter.ToDouble(payload.ToArray(), iPayloadIdx);
            iPayloadIdx += 8;
            // The last double is at offset 152 and ends at byte 160; nothing follows, so the index
            // is not advanced.
            RtuCtrlOpVals.dWecSetPointNap = BitConverter.ToDouble(payload.ToArray(), iPayloadIdx);
        }
    }
}
