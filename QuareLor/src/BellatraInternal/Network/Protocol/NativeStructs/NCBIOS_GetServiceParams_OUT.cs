/*
 * Byte-packed 4-byte reply with one 32-bit client keep-alive delay, in milliseconds by its name.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_GetServiceParams_OUT 
    {
        internal UInt32 dwClientKeepAliveDelayMSec;
    } // NCBIOS_GetServiceParams_OUT
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
