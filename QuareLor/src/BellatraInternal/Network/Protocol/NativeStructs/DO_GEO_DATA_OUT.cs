/*
 * Native 8-byte reply packed at 4: a status byte, a bNeedBind byte, and two reserved bytes that
 * put the 32-bit timestamp at offset 4.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    /* DO_GEO_DATA_OUT */
    [StructLayout(LayoutKind.Sequential, Pack = (4))]
    internal struct DO_GEO_DATA_OUT
    {
        internal Byte bStatus;
        internal Byte bNeedBind;
        UInt16 reserved;
        internal UInt32 dwTimestamp;
    } // DO_GEO_DATA_OUT
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
