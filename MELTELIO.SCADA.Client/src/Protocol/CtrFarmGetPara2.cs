// RemoteControlPC
using System.Collections.Generic;
namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Command ID=136: GET_PARA2
    /// </summary>
    public class CtrFarmGetPara2 : CtrlScada
    {
        public CtrFarmGetPara2() : base("FARMCTR", bActionId: 136) { }

        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            // Reads the whole payload as presetting entries and appends them to
            // LocCtrlSetValPresettings. The list must be non-null and is not cleared here.
            ReadLocCtrlSetValPresettings(payload);
        }
    }
}
