/*
 * Byte-packed 24-byte scan reply: a 16-byte server id inline, a 32-bit TCP port at offset 16 and a
 * signed boxes count at offset 20.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_UDP_SCAN_REQUEST_OUT 
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        internal Byte[] bServerUid; // Server unique id
        internal UInt32 dwServerTcpPort; // Server TCP/IP port
        internal int iBoxesCount;
    } // NCBIOS_UDP_SCAN_REQUEST_OUT 
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
