/*
 * Byte-packed password login request made of one inline PASSW_LEN (16) byte array, 16 bytes in
 * all.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_PWLogin_IN 
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((int)(CbiosConsts.PASSW_LEN)))]
        internal Byte[] bPW;
    } // NCBIOS_PWLogin_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
