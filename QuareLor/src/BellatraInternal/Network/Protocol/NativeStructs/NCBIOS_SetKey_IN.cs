/*
 * Byte-packed request made of a single inline KEY_LEN (16) byte bKEY array, 16 bytes in all.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_SetKey_IN 
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((int)(CbiosConsts.KEY_LEN)))]
        internal Byte[] bKEY;
    } // NCBIOS_SetKey_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
