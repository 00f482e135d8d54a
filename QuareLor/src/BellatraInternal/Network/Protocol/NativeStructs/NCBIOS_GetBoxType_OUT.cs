/*
 * Byte-packed 4-byte reply with one private signed 32-bit box type.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_GetBoxType_OUT 
    {
        Int32 iBoxType;
    } // NCBIOS_GetBoxType_OUT
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
