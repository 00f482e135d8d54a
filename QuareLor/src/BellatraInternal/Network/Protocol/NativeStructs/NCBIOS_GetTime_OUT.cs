/*
 * Byte-packed 4-byte reply holding one unsigned 32-bit time value.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_GetTime_OUT 
    {
        internal UInt32 l_time32 ;
    } // NCBIOS_GetTime_OUT
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
