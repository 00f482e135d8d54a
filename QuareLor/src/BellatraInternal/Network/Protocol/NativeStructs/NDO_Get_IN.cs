/*
 * Byte-packed 28-byte request: dwDoID, data size and parameter as 32-bit words, then a 16-byte
 * bPass array inline at offset 12.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NDO_Get_IN 
    {
        internal UInt32 dwDoID;
        internal UInt32 dwDataSize;
        internal UInt32 dwParameter;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((int)(CbiosConsts.PASSW_LEN)))]
        internal Byte[] bPass;          // user or application password
    } // NDO_Get_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
