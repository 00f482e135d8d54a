/*
 * Byte-packed 24-byte write request: 32-bit address and length words, then a 16-byte bPass array
 * inline at offset 8.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_WriteRAM_IN 
    {
        internal UInt32 dwAddress;
        internal UInt32 dwLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((int)(CbiosConsts.PASSW_LEN)))]
        internal Byte[] bPass;
    } // NCBIOS_WriteRAM_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
