/*
 * Native layout of an AES key, packed with no padding: a 32-bit structure size followed by KEY_LEN
 * (16) key bytes inline, 20 bytes in all.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct CBIOS_AES_KEY 
    {
        internal UInt32 dwStructSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((int)(CbiosConsts.KEY_LEN)))]
        internal Byte[] ubKey;
    } // CBIOS_AES_KEY
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
