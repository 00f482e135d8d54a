/*
 * Passes "CONSUME" and 170 to the Com base constructor, and each SetPayload call replaces IdsGroup
 * with the received payload bytes, one id per byte.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class ConsumeGetGroupArray : Com
    {
        #region Public Constructors

        public ConsumeGetGroupArray()
            : base("CONSUME", 170)
        {
            this.IdsGroup = new List<byte>();
        }

        #endregion Public Constructors

        #region Public Properties

        public List<byte> IdsGroup { get; set; }

        #endregion Public Properties

        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            // Clearing first keeps ids from an earlier payload from piling up; the two count
            // parameters are ignored here.
            this.IdsGroup.Clear();
            this.IdsGroup.AddRange(payload);
        }
    }
}
