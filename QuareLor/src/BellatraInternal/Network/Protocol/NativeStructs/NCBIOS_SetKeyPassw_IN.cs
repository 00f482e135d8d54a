/*
 * Byte-packed 32-byte request: a PASSW_LEN (16) byte bPass array followed by a KEY_LEN (16) byte
 * bKEY array, both inline and in that order.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_SetKeyPassw_IN 
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((int)(CbiosConsts.PASSW_LEN)))]
        internal Byte[] bPass;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((int)(CbiosConsts.KEY_LEN)))]
        internal Byte[] bKEY;
    } // NCBIOS_SetKeyPassw_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
