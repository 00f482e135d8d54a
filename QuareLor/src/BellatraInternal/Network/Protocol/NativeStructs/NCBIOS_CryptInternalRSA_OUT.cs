/*
 * Byte-packed 4-byte reply holding only the output buffer length.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_CryptInternalRSA_OUT 
    { 
        internal UInt32 dwOutBufferLen;
    } // NCBIOS_CryptInternalRSA_OUT 
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
