/*
 * Byte-packed native record of AES key details: a structure size, an access value and a 16-bit
 * length, 10 bytes with no padding.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct CBIOS_AES_KEY_INFO 
    {
        internal UInt32 dwStructSize;
        internal UInt32 dwAccess;
        internal UInt16 wLen;
    } // CBIOS_AES_KEY_INFO
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
