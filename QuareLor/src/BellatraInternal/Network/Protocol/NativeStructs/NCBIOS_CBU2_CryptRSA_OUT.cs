/*
 * Byte-packed 4-byte reply holding the output buffer length as a single 32-bit word.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_CBU2_CryptRSA_OUT 
    {
        internal UInt32 dwOutBufferLen;
    } // NCBIOS_CBU2_CryptRSA_OUT
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
