// RemoteControlPC
using System;
using System.Collections.Generic;
namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Command ID=176: SET_PLANT_MODE
    /// The command switches the operation modes of the plant.
    /// Because of safety reasons, the Remote checks some prerequisites before exceuting
    /// the command. Only if the result of these checks is ok, the requested mode change submits
    /// to the plant.
    /// </summary>
    public class ConsumeSetPlantMode : Com
    {
        public ConsumeSetPlantMode() : base("CONSUME", bActionId: 176) { }
        public ParamPlantPowerMgmt ParamPlantPowerMgmt { get; set; }
        protected override List<byte> GetPayload()
        {
            // One mode byte followed by PowerManual in host byte order; ParamPlantPowerMgmt must
            // be set before sending.
            List<byte> payload = new List<byte>() { ParamPlantPowerMgmt.Mode };
            payload.AddRange(BitConverter.GetBytes(ParamPlantPowerMgmt.PowerManual));
            return payload;
        }
    }
}
