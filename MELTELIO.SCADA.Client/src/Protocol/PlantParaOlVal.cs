using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents an online communication object for the final plant parameters. <br />
    /// [CFM 22.11.2021]
    /// </summary>
    public class PlantParaOlVal : PlantParaOl
    {
        /// <summary>
        /// Creates a new object.
        /// </summary>
        public PlantParaOlVal(string sProcessClassName, byte bActionId) : base(bActionId)
        {
            // 0xFFFF offers the largest entry count; the negotiated count then drives SetPayload.
            SugEntryCntPerBlock = (ushort)0xFFFF;
            IsEntryCnt = true;
            Params = new List<Param>();
        }

        /// <summary>
        /// Gets or sets the final plant parameters.
        /// </summary>
        public List<Param> Params { get; set; }

        /// <summary>
        /// Sets the payload.
        /// </summary>
        /// 
        /// <param name="payload">the payload as an array of 8-bit unsigned integers</param>
        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            int iIdx = 0;
            Params.Clear();
            // Records are read back to back, 48 bytes each, as many as the negotiated entry count,
            // so a block of 3 needs 144 bytes.
            for (uint bEntry = 0; bEntry < lNegEntryCntPerBlock; bEntry++)
            {
                Param pParam = GetParam(payload, ref iIdx);
                Params.Add(pParam);
            }
        }
    }
}
