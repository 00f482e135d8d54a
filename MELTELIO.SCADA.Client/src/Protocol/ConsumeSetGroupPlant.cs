// RemoteControlPC
using System.Collections.Generic;
namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Command ID=174: SET_GROUP_PLANT
    /// The command assigns a list of plants to a group as part of the initialisation of the power consumer.
    /// The previous assignment of plants will be overwritten.
    /// </summary>
    public class ConsumeSetGroupPlant : Com
    {
        public ConsumeSetGroupPlant() : base("CONSUME", bActionId: 174)
        {
            // Defaults to an empty list, so an unassigned command sends an empty payload; the
            // setter can still replace it with null.
            IdsPlant = new List<byte>();
        }
        public List<byte> IdsPlant { get; set; }
        protected override List<byte> GetPayload()
        {
            List<byte> payload = new List<byte>();
            // One byte per plant ID, in list order. Duplicates are sent as given.
            payload.AddRange(IdsPlant);
            return payload;
        }
    }
}
