// RemoteControlPC
using System.Collections.Generic;
namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Command ID=102: GET_STATE
    ///
    /// The command issues control state.
    /// (The response contains only the byte “status”.)
    /// </summary>
    public class CtrFarmGetSate : Com
    {
        public CtrFarmGetSate() : base("FARMCTR", bActionId: 102) { }

        /// <summary>
        /// Raw status byte; meaning is left to callers.
        /// </summary>
        public byte Status { get; private set; }

        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            // Only the first byte is used; an empty payload throws.
            Status = payload[0];
        }
    }
}
