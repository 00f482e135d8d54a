// RemoteControlPC
using System;
using System.Collections.Generic;
namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Command ID=172: SET_GROUP_INFO
    /// The command sets information of a power consumer group
    /// </summary>
    public class ConsumeSetGroupInfo : Com
    {
        /// <summary>
        /// Request only; ParamGroupPowerMgmt must be set before sending, or building the payload
        /// throws.
        /// </summary>
        public ConsumeSetGroupInfo() : base("CONSUME", bActionId: 172) { }
        public ParamGroupPowerMgmt ParamGroupPowerMgmt { get; set; }
        protected override List<byte> GetPayload()
        {
            List<byte> payload = new List<byte>();
            // 16-byte payload: PMax first, then HystPRel. This is the reverse of the order in
            // which GET_GROUP_INFO returns them.
            payload.AddRange(BitConverter.GetBytes(ParamGroupPowerMgmt.PMax));
            payload.AddRange(BitConverter.GetBytes(ParamGroupPowerMgmt.HystPRel));
            return payload;
        }
    }
}
