/*
 * Byte-packed 4-byte request carrying a single 32-bit data length.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_Crypt_IN
    {
        internal UInt32  dwLen;
    } // NCBIOS_Crypt_IN 
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
