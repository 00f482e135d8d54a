using System.Collections.Generic;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents a com object to update the parameters. <br />
    /// [From CFM 28.7.2011 LogPlantVers]
    /// </summary>
    public class PlantVersActual : Com
    {
        /// <summary>
        /// Creates a new object.
        /// </summary>
        public PlantVersActual()
            : base("PLANTVERS", 94)
        {
        }

        /// <summary>
        /// Sets the payload.
        /// </summary>
        /// 
        /// <param name="payload">the payload as an array of 8-bit unsigned integers</param>
        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            // Last block is marked with ActionId 98.
            // TCP client often lost that block and stucks.
            // Instead of this, send a last block before, which is sent with ActionId 98.
            if (ActionId == 94)
            {
                // ActionId toggles between 94 and 98; a 94 block is followed by a 98 block that
                // raises BlockCnt.
                ActionId = 98;
                BlockCnt++;
            }
            else
            {
                // Every other id, 98 included, goes back to 94 for the next normal block.
                ActionId = 94;
            }
        }
    }
}
