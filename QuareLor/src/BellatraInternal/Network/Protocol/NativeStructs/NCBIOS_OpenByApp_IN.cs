/*
 * Byte-packed 2-byte request with one private 16-bit application id.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_OpenByApp_IN 
    {
        UInt16 wAppID;
    } // NCBIOS_OpenByApp_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
