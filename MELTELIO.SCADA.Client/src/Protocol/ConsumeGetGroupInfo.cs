// RemoteControlPC
using System;
using System.Collections.Generic;
namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Command ID=171: GET_GROUP_INFO
    /// request only
    /// The command issues group wise info about the requested group of power consumers.
    /// </summary>
    public class ConsumeGetGroupInfo : Com
    {
        /// <summary>
        /// Response parser for group information; the group info fields are split between operating
        /// values and parameters.
        /// </summary>
        public ConsumeGetGroupInfo() : base("CONSUME", bActionId: 171)
        {
            OpValsGroupPowerMgmt = new OpValsGroupPowerMgmt();
            ParamGroupPowerMgmt = new ParamGroupPowerMgmt();
        }
        public OpValsGroupPowerMgmt OpValsGroupPowerMgmt { get; private set; }
        public ParamGroupPowerMgmt ParamGroupPowerMgmt { get; private set; }
        /// <summary>
        /// Fixed layout: the shown fields span bytes 0..119, so a shorter payload throws. Doubles
        /// are decoded in host byte order.
        /// </summary>
        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            int iIndex = 0;

            // sSensIDsOp.bId is not (yet) transmitted by Remote. It returns 0x00 instead.
            iIndex = iIndex + 2;  // skip not supported bId

            // Byte 2; the byte is cast to the enum unchecked, so unknown codes pass through as raw
            // values.
            OpValsGroupPowerMgmt.TypeSensor = (OpValsGroupPowerMgmt.typeSensor)payload[iIndex];
            iIndex++;
            OpValsGroupPowerMgmt.StatusSensor = payload[iIndex];
            iIndex++;
            OpValsGroupPowerMgmt.StatusContr = payload[iIndex];
            iIndex = iIndex + 1 + 2;  // bStatusSensor2=0 and bStatusContr2=0, no sense in scada
            // Byte 7, after skipping the two second-status bytes at 5 and 6.
            OpValsGroupPowerMgmt.PlantIdSensor = payload[iIndex];  // = sensIDsOp.planID
            iIndex++;
            // Skip Hyst Time and dummys
            iIndex = iIndex + 2 + 6;

            // Sensor averages start at byte 16 (8 + 2 + 6 skipped bytes); avg, max and min are at
            // 16, 24 and 32.
            OpValsGroupPowerMgmt.SensorAvg = BitConverter.ToDouble(payload.ToArray(), iIndex);
            iIndex = iIndex + 8; // time, double
            OpValsGroupPowerMgmt.SensorMax = BitConverter.ToDouble(payload.ToArray(), iIndex);
            iIndex = iIndex + 8; // time, double
            OpValsGroupPowerMgmt.SensorMin = BitConverter.ToDouble(payload.ToArray(), iIndex);
            iIndex = iIndex + 8; // time, double

            // skip the duplicated IDPlantConfig and dummys
            iIndex = iIndex + 3 + 21;

            // Controller values start at byte 64 (40 + 24 skipped bytes); avg, max and min are at
            // 64, 72 and 80.
            OpValsGroupPowerMgmt.ContrAvg = BitConverter.ToDouble(payload.ToArray(), iIndex);
            iIndex = iIndex + 8; // time, double
            OpValsGroupPowerMgmt.ContrMax = BitConverter.ToDouble(payload.ToArray(), iIndex);
            iIndex = iIndex + 8; // time, double
            OpValsGroupPowerMgmt.ContrMin = BitConverter.ToDouble(payload.ToArray(), iIndex);
            iIndex = iIndex + 8; // time, double

            // HystPRel at 88 goes to the parameters and HystP at 96 to the operating values; the
            // two targets differ on purpose.
            ParamGroupPowerMgmt.HystPRel = BitConverter.ToDouble(payload.ToArray(), iIndex);
            iIndex = iIndex + 8;
            OpValsGroupPowerMgmt.HystP = BitConverter.ToDouble(payload.ToArray(), iIndex);
            iIndex = iIndex + 8;

            // PMax at 104 goes to the parameters, PPos at 112 to the operating values.
            ParamGroupPowerMgmt.PMax = BitConverter.ToDouble(payload.ToArray(), iIndex);
            iIndex = iIndex + 8;
            OpValsGroupPowerMgmt.PPos = BitConverter.ToDouble(payload.ToArray(), iIndex);
            iIndex = iIndex + 8;

            // Longer responses carry a setpoint after two 8-byte dummies, starting at byte 136;
            // shorter ones leave SetpointPowerActive unchanged.
            if (payload.Count >= 144)
            {
                // skip dt_dummy1/2
                iIndex = iIndex + 8 + 8;
                OpValsGroupPowerMgmt.SetpointPowerActive = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
            }
        }
    }
}
