/*
 * Sends a complete set of RTU controller interface parameters from RtuCtrlIfParam to the process
 * instance RTUCTRL1. The reply is a status byte. GetPayload writes an eight-byte flag block and
 * then twenty doubles, in the same double order that RtuCtrGetParam reads. SetPayload only turns a
 * non-zero first byte into ProcessErrCode.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class RtuCtrSetParam : Com
    {
        public RtuCtrlIfParam RtuCtrlIfParam { get; set; }

        public RtuCtrSetParam() : base("RTU", 137)
        {
            ProcessInstName = "RTUCTRL1";
            RtuCtrlIfParam = new RtuCtrlIfParam();
        }

        protected override List<byte> GetPayload()
        {
            List<byte> payload = new List<byte>();
            // Each flag becomes one byte, 1 for true and 0 for false; IsActuatorActive is not
            // sent.
            payload.Add((byte)(RtuCtrlIfParam.IsActuatorStop == true ? 1 : 0));
            payload.Add((byte)(RtuCtrlIfParam.IsSigNapOk == true ? 1 : 0));
            payload.Add((byte)(RtuCtrlIfParam.IsUseLastSetpoint == true ? 1 : 0));
            // Byte 3 carries IsSetUseLastSetpoint, which RtuCtrGetParam skips on read.
            payload.Add((byte)(RtuCtrlIfParam.IsSetUseLastSetpoint == true ? 1 : 0));
            payload.Add((byte)(RtuCtrlIfParam.IsUseLastSetpointActPower == true ? 1 : 0));
            payload.Add((byte)(RtuCtrlIfParam.IsUseLastSetpointReactPower == true ? 1 : 0));
            // Two zero bytes complete the eight-byte flag block, so the doubles start at offset 8,
            // where RtuCtrGetParam begins reading them.
            for (int i = 0; i < 2; i++)
                payload.Add((byte)0); // unused
            // Each double adds eight bytes in platform byte order; twenty follow, for 8 + 160 =
            // 168 bytes in total.
            payload.AddRange(System.BitConverter.GetBytes(RtuCtrlIfParam.SampleRate));
            payload.AddRange(System.BitConverter.GetBytes(RtuCtrlIfParam.RelDefPower));
            payload.AddRange(System.BitConverter.GetBytes(RtuCtrlIfParam.SlopPower));
            payload.AddRange(System.BitConverter.GetBytes(RtuCtrlIfParam.DefSlopPower));
            payload.AddRange(System.BitConverter.GetBytes(RtuCtrlIfParam.MinPower));
            payload.AddRange(System.BitConverter.GetBytes(RtuCtrlIfParam.MaxPower));
            // A null DefReactPower_Power is sent as 32.767. RelDefReactPower and DefFreqPower
            // below fall back to 327.67 and 127 in the same way.
            payload.AddRange(System.BitConverter.GetBytes(RtuCtrlIfParam.DefReactPower_Power != null ? (double)RtuCtrlIfParam.DefReactPower_Power : 32.767));
            payload.AddRange(System.BitConverter.GetBytes(RtuCtrlIfParam.SlopReactPower_Power));
            payload.AddRange(System.BitConverter.GetBytes(RtuCtrlIfParam.DefSlopReactPower_Power));
            payload.AddRange(System.BitConverter.GetBytes(RtuCtrlIfParam.MinReactPower_Power));
            payload.AddRange(System.BitConverter.GetBytes(RtuCtrlIfParam.MaxReactPower_Power));
            payload.AddRange(System.BitConverter.GetBytes(RtuCtrlIfParam.RelDefReactPower != null ? (double)RtuCtrlIfParam.RelDefReactPower : 327.67));
            payload.AddRange(System.BitConverter.GetBytes(RtuCtrlIfParam.SlopReactPower));
            payload.AddRange(System.BitConverter.GetBytes(RtuCtrlIfParam.DefSlopReactPower));
            payload.AddRange(System.BitConverter.GetBytes(RtuCtrlIfParam.MinReactPower));
            payload.AddRange(System.BitConverter.GetBytes(RtuCtrlIfParam.MaxReactPower));
            payload.AddRange(System.BitConverter.GetBytes(RtuCtrlIfParam.DefFreqPower != null ? (double)RtuCtrlIfParam.DefFreqPower : 127));
            payload.AddRange(System.BitConverter.GetBytes(RtuCtrlIfParam.TimeoutFreqPower));
            payload.AddRange(System.BitConverter.GetBytes(RtuCtrlIfParam.MinFreqPower));
            payload.AddRange(System.BitConverter.GetBytes(RtuCtrlIfParam.MaxFreqPower));
            return payload;
        }

        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            // A zero status leaves ProcessErrCode as it was, and an empty payload makes payload[0]
            // throw.
            if (payload[0] != 0)
            {
                // The byte is cast directly to the enum, so a code with no named member still
                // passes through as its number.
                ProcessErrCode = (Com.processErrCode)payload[0];
            }
        }
    }
}
