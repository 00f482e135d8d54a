using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents a com object to get the permissions. <br />
    /// [From LogProcessInfo 2013-09-16]
    /// </summary>
    public class RemoteComSetSiam : Com
    {
        /// <summary>
        /// Defines the number of bytes for the offset of the id of the token.
        /// </summary>
        public const byte bCNT_BYTES_OFFSET_ID_TOKEN = 0x02;

        /// <summary>
        /// Creates a new object.
        /// </summary>
        public RemoteComSetSiam()
            : base("REMOTE_COM_INI", 117)
        {
            CfmSignedToken = new CfmSignedToken();
        }

        /// <summary>
        /// Gets or sets the token send by the client.
        /// </summary>
        public byte[] SignedToken { get; set; }


        /// <summary>
        /// Gets the signature.
        /// </summary>
        public CfmSignedToken CfmSignedToken { get; set; }

        /// <summary>
        /// Returns the payload.
        /// </summary>
        /// 
        /// <returns>the payload as an array of 8-bit unsigned integers</returns>
        protected override List<byte> GetPayload()
        {
            List<byte> payload = new List<byte>();
            // SignedToken must be set before sending; the raw bytes make up the whole payload.
            payload.AddRange(SignedToken);
            return payload;
        }

        /// <summary>
        /// Sets the payload.
        /// </summary>
        /// 
        /// <param name="payload">the payload as an array of 8-bit unsigned integers</param>
        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            int iOff = 0;
            // Response keeps the full raw reply before any field is parsed.
            CfmSignedToken.Response = payload.ToArray();
            // The leading bytes of the reply fill IdSignedToken, whose length sets how many bytes
            // are taken.
            System.Buffer.BlockCopy(payload.ToArray(), 0, CfmSignedToken.IdSignedToken, 0, CfmSignedToken.IdSignedToken.Length);
            for(byte bIdx = 0; bIdx < CfmSignedToken.IdSignedToken.Length; bIdx++)
            {
                // The returned id must match the sent token starting at offset 2; any difference
                // throws cfmFormatException.
                if(CfmSignedToken.IdSignedToken[bIdx] != SignedToken[bCNT_BYTES_OFFSET_ID_TOKEN + bIdx])
                {
                    throw new cfmFormatException("The id of set token is invalid.");
                }
            }
            iOff += (ushort)CfmSignedToken.IdSignedToken.Length;

            // A 16-bit item count follows the id.
            ushort wCntItems = System.BitConverter.ToUInt16(payload.ToArray(), iOff);
            iOff += 2;
            for (ushort uPermission = 0; uPermission < wCntItems; uPermission++)
            {
                // Only the first byte of each item is kept as a denied group id; the next three
                // bytes are skipped, then a length byte, then that many bytes.
                CfmSignedToken.IdsGroupsDenied.Add(payload[iOff]);
                iOff++;
                iOff += 2;
                iOff++;
                byte bCntBytes = payload[iOff];
                iOff++;
                iOff += bCntBytes;
            }
        }
    }
}
