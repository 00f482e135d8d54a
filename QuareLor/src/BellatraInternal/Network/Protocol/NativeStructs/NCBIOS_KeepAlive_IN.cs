/*
 * Byte-packed 2-byte keep-alive request carrying a 16-bit request type.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_KeepAlive_IN 
    {
        internal UInt16 wRequestType ;
    } // NCBIOS_KeepAlive_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
