/*
 * Byte-packed 2-byte keep-alive reply carrying a 16-bit notifications count.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_KeepAlive_OUT 
    {
        internal UInt16 wNotificationsCount ;
    } // NCBIOS_KeepAlive_OUT
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
