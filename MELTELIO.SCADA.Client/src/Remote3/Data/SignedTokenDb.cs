/*
 * Serializable pairing of a signed token's raw bytes with its TokenMetaData from the SIAM service.
 */
using MELTELIO.SCADA.ClientEssp.ServiceSiam;
using System;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    [Serializable]
    public class SignedTokenDb
    {
        public byte[] SignedToken { get; set; }
        public TokenMetaData TokenMetaData { get; set; }
    }
}
