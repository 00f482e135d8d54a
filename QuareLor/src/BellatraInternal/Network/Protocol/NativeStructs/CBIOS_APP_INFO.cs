/*
 * Byte-packed native record of four 16-bit values, an application id followed by three RAM sizes,
 * occupying 8 bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct CBIOS_APP_INFO 
    {
        internal UInt16 wAppID;
        internal UInt16  wRAM1Size;
        internal UInt16  wRAM2Size;
        internal UInt16  wRAM3Size;
    } // CBIOS_APP_INFO
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
