/*
 * Byte-packed 32-byte request: the old password's 16 inline bytes first, then the new password's
 * 16 bytes at offset 16.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_SetPW_IN 
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((int)(CbiosConsts.PASSW_LEN)))]
        internal Byte[] bOldPass;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((int)(CbiosConsts.PASSW_LEN)))]
        internal Byte[] bNewPass;
    } // NCBIOS_SetPW_IN 
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
