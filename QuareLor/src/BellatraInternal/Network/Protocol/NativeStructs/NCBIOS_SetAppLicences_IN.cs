/*
 * Byte-packed 26-byte request: a 16-bit application id, two 32-bit values at offsets 2 and 6, then
 * a 16-byte bPass array at offset 10.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_SetAppLicences_IN 
    {
        internal UInt16 wAppID;
        internal UInt32 dwRuleid;
        internal UInt32 dwNetLic;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((int)(CbiosConsts.PASSW_LEN)))]
        internal byte[] bPass;
    } // NCBIOS_SetAppLicences_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
