/*
 * Byte-packed login request made only of a PASSW_LEN (16) byte password array marshalled inline,
 * 16 bytes in all.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_ClientLogin_IN 
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((int)(CbiosConsts.PASSW_LEN)))]
        internal Byte[] bPW;
    } // NCBIOS_ClientLogin_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
