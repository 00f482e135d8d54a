using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents a control com object for wec parameters.
    /// </summary>
    public class PlantControlWecPara : Com
    {
        /// <summary>
        /// Creates a new object.
        /// </summary>
        public PlantControlWecPara()
            : base("PLANTCTR", 53)
        {
            ParamsWec = new Dictionary<byte, ParamWec>();
        }

        /// <summary>
        /// Gets or sets the wec parameters.
        /// </summary>
        public Dictionary<byte, ParamWec> ParamsWec { get; set; }
        
        /// <summary>
        /// Returns the payload.
        /// </summary>
        /// 
        /// <returns>the payload as an array of 8-bit unsigned integers</returns>
        protected override List<byte> GetPayload()
        {
            List<byte> payLoad = new List<byte>();
            ParamWec pParamWec = null;
            // Only the plant at ReqPlantIdx is encoded; if the index is out of range or the plant
            // has no entry, the payload is empty.
            if ((ReqPlantIdx < PlantIds.Count) && (ParamsWec.TryGetValue(PlantIds[ReqPlantIdx], out pParamWec)))
            {
                // The leading 9 matches the nine doubles that follow, 1 + 9 * 8 = 73 bytes.
                // dPowerNominal and dReactivePowerNominal are not sent.
                payLoad.Add((byte)9);
                payLoad.AddRange(BitConverter.GetBytes(pParamWec.dPower));
                payLoad.AddRange(BitConverter.GetBytes(pParamWec.dPhaseAngle));
                payLoad.AddRange(BitConverter.GetBytes(pParamWec.dPowerSlope));
                payLoad.AddRange(BitConverter.GetBytes(pParamWec.dPowerControl));
                // The mode enum goes out as a double, 0.0 or 1.0, so every field has the same
                // eight-byte width.
                payLoad.AddRange(BitConverter.GetBytes((double)(byte)(pParamWec.OperatingModus)));
                payLoad.AddRange(BitConverter.GetBytes(pParamWec.dReactivePower_Power));
                payLoad.AddRange(BitConverter.GetBytes(pParamWec.dReactivePowerAbsolute));
                payLoad.AddRange(BitConverter.GetBytes(pParamWec.dSetValReactivePower_Power));
                payLoad.AddRange(BitConverter.GetBytes(pParamWec.dSetValReactivePower));
            }
            return payLoad;
        }
    }
}
