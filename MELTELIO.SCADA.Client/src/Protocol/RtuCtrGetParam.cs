using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class RtuCtrGetParam : Com
    {
        public RtuCtrlIfParam RtuCtrlIfParam { get; set; }
        public RtuCtrGetParam() : base("RTU", 136)
        {
            ProcessInstName = "RTUCTRL1";
            RtuCtrlIfParam = new RtuCtrlIfParam();
        }

        /// <summary>
        /// A payload shorter than the flag block makes the List indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            int iPayloadIdx = 0;
            RtuCtrlIfParam.IsActuatorStop = payload[iPayloadIdx++] != 0;
            RtuCtrlIfParam.IsSigNapOk = payload[iPayloadIdx++] != 0;
            RtuCtrlIfParam.IsUseLastSetpoint = payload[iPayloadIdx++] != 0;
            // Byte 3 is skipped; in RtuCtrSetParam's payload this position carries
            // IsSetUseLastSetpoint.
            iPayloadIdx++; // no boolean
            RtuCtrlIfParam.IsUseLastSetpointActPower = payload[iPayloadIdx++] != 0;
            RtuCtrlIfParam.IsUseLastSetpointReactPower = payload[iPayloadIdx++] != 0;
            // Byte 6 is read here as IsActuatorActive, while RtuCtrSetParam writes zero at this
            // position.
            RtuCtrlIfParam.IsActuatorActive = payload[iPayloadIdx++] != 0;
            iPayloadIdx++; // no boolean
            RtuCtrlIfParam.SampleRate = ToDouble(payload, ref iPayloadIdx);
            RtuCtrlIfParam.RelDefPower = ToDouble(payload, ref iPayloadIdx);
            RtuCtrlIfParam.SlopPower = ToDouble(payload, ref iPayloadIdx);
            RtuCtrlIfParam.DefSlopPower = ToDouble(payload, ref iPayloadIdx);
            RtuCtrlIfParam.MinPower = ToDouble(payload, ref iPayloadIdx);
            RtuCtrlIfParam.MaxPower = ToDouble(payload, ref iPayloadIdx);
            // The three nullable fields pass an extra constant (32.767 here, 327.67 and 127
            // below). These are the same values RtuCtrSetParam sends when the property is null.
            RtuCtrlIfParam.DefReactPower_Power = ToDouble(payload, ref iPayloadIdx, 32.767);
            RtuCtrlIfParam.SlopReactPower_Power = ToDouble(payload, ref iPayloadIdx);
            RtuCtrlIfParam.DefSlopReactPower_Power = ToDouble(payload, ref iPayloadIdx);
            RtuCtrlIfParam.MinReactPower_Power = ToDouble(payload, ref iPayloadIdx);
            RtuCtrlIfParam.MaxReactPower_Power = ToDouble(payload, ref iPayloadIdx);
            RtuCtrlIfParam.RelDefReactPower = ToDouble(payload, ref iPayloadIdx, 327.67);
            RtuCtrlIfParam.SlopReactPower = ToDouble(payload, ref iPayloadIdx);
            RtuCtrlIfParam.DefSlopReactPower = ToDouble(payload, ref iPayloadIdx);
            RtuCtrlIfParam.MinReactPower = ToDouble(payload, ref iPayloadIdx);
            RtuCtrlIfParam.MaxReactPower = ToDouble(payload, ref iPayloadIdx);
            RtuCtrlIfParam.DefFreqPower = ToDouble(payload, ref iPayloadIdx, 127);
            RtuCtrlIfParam.TimeoutFreqPower = ToDouble(payload, ref iPayloadIdx);
            RtuCtrlIfParam.MinFreqPower = ToDouble(payload, ref iPayloadIdx);
            RtuCtrlIfParam.MaxFreqPower = ToDouble(payload, ref iPayloadIdx);
        }
    }
}
