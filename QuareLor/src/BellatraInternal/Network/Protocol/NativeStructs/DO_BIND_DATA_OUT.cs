/*
 * Native 4-byte reply: a status byte followed by three reserved bytes that fill it out to the
 * 4-byte packing.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    /* DO_BIND_DATA_OUT */
    [StructLayout(LayoutKind.Sequential, Pack = (4))]
    internal struct DO_BIND_DATA_OUT 
    {
        internal Byte bStatus;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        Byte[] bReserved;
    } // DO_BIND_DATA_OUT
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
