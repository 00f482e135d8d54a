/*
 * Byte-packed reply holding SerNum inline at LABEL_LEN × 2 bytes, that is 8 × 2 = 16 bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_GetSerialNumI_OUT 
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((int)(CbiosConsts.LABEL_LEN) * 2))]
        internal Byte[] SerNum;
    } // NCBIOS_GetSerialNumI_OUT
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
