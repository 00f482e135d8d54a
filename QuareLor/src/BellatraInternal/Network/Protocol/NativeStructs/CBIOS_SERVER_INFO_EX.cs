/*
 * Byte-packed 6-byte native server record of a structure size and a 16-bit type, both private but
 * kept in layout order.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct CBIOS_SERVER_INFO_EX 
    {
        UInt32 dwStructSize ;
        UInt16 wType ;
    } // CBIOS_SERVER_INFO_EX
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
