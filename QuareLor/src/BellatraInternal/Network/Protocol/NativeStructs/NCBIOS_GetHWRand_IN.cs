/*
 * Byte-packed 4-byte request carrying one unsigned 32-bit length.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_GetHWRand_IN 
    {
        internal UInt32 dwLen;
    } // NCBIOS_GetHWRand_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
