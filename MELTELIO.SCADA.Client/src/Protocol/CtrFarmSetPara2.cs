// RemoteControlPC
using System.Collections.Generic;
namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Command ID=137: SET_PARA2
    /// </summary>
    public class CtrFarmSetPara2 : CtrlScada
    {
        public CtrFarmSetPara2() : base("FARMCTR", bActionId: 137) { }

        protected override List<byte> GetPayload()
        {
            List<byte> payload = new List<byte>();
            // The payload is only the presetting entries, 20 bytes each or 24 with IsEsdd. The
            // list is enumerated without a null check, so it must be set.
            EditLocCtrlSetValPresettings(payload);
            return payload;
        }
    }
}
