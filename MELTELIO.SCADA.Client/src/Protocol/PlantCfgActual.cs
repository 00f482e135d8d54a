using System.Collections.Generic;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents a com object to update the parameters. <br />
    /// [From CFM 28.7.2011 LogPlantCfg]
    /// </summary>
    public class PlantCfgActual : Com
    {
        /// <summary>
        /// Creates a new object.
        /// </summary>
        public PlantCfgActual()
            : base("PLANTCFG", 120)
        {
        }

        /// <summary>
        /// Sets the payload.
        /// </summary>
        /// 
        /// <param name="payload">the payload as an array of 8-bit unsigned integers</param>
        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            // Last block is marked with ActionId 124.
            // TCP client often lost that block and stucks.
            // Instead of this, send a last block before, which is sent with ActionId 124.
            if (ActionId == 120)
            {
                // The block after a 120 block is marked 124 and counted as an extra block, so the
                // closing block is produced one step early. ActionId toggles between 120 and 124
                // on each call.
                ActionId = 124;
                BlockCnt++;
            }
            else
            {
                // Any other ActionId, 124 included, goes back to 120, so the next block is a
                // normal data block again.
                ActionId = 120;
            }
        }
    }
}
