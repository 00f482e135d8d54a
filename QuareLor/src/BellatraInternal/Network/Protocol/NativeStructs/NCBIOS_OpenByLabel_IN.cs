/*
 * Byte-packed 10-byte request: a LABEL_LEN (8) byte label inline, then a 16-bit application id at
 * offset 8.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_OpenByLabel_IN 
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((int)(CbiosConsts.LABEL_LEN)))]
        Byte[] bBoxLabel;
        UInt16 wAppID;
    } // NCBIOS_OpenByLabel_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
