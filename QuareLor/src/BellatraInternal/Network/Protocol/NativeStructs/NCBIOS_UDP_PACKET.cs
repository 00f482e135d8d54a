/*
 * Byte-packed 8-byte UDP header of two 32-bit words: protocol version, then packet type.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_UDP_PACKET 
    {
        internal UInt32 dwProtVersion;
        internal UInt32 dwPacketType;
    } // NCBIOS_UDP_PACKET 
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
