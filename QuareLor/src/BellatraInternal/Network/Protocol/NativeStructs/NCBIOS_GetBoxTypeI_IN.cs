/*
 * Byte-packed 4-byte request with one private signed 32-bit box index.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_GetBoxTypeI_IN 
    {
        Int32 iBoxIndex;
    } // NCBIOS_GetBoxTypeI_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
