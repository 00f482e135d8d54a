// RemoteControlPC
using System.Collections.Generic;
namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Command ID=173: GET_GROUP_PLANT
    /// request only
    /// This command issues a list of plant ids, which are assigned to the requested group.
    /// </summary>
    public class ConsumeGetGroupPlant : Com
    {
        public ConsumeGetGroupPlant() : base("CONSUME", bActionId: 173)
        {
            // Created once so callers can hold the reference; each response refills it in place.
            IdsPlant = new List<byte>();
        }
        public List<byte> IdsPlant { get; private set; }
        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            // Replaces rather than appends, so repeated responses never duplicate IDs. Every
            // payload byte is one plant ID; an empty payload gives an empty list.
            IdsPlant.Clear();
            IdsPlant.AddRange(payload);
        }
    }
}
