/*
 * Byte-packed reply wrapping one CBIOS_AES_KEY_INFO, so it has that struct's 10-byte layout.
 */
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_CBU2_GetKeyInfoAES_OUT 
    {
        internal CBIOS_AES_KEY_INFO stAESKeyInfo;
    } // NCBIOS_CBU2_GetKeyInfoAES_OUT
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
