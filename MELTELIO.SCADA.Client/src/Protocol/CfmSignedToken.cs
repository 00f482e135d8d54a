/*
 * Holds a response byte array, a 16-byte token id buffer that starts zero-filled, and a set of
 * denied group ids.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol;

public class CfmSignedToken
{
    public CfmSignedToken()
    {
        IdSignedToken = new byte[16];
        IdsGroupsDenied = new HashSet<byte>();
    }

    public byte[] Response { get; set; }
    public byte[] IdSignedToken { get; private set; }
    public HashSet<byte> IdsGroupsDenied { get; private set; }
}
