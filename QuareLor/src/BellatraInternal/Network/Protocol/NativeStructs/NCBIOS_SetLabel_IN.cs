/*
 * Byte-packed 8-byte request holding one private LABEL_LEN byte label array inline.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_SetLabel_IN 
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((int)(CbiosConsts.LABEL_LEN)))]
        Byte[] bBoxLabel;
    } // NCBIOS_SetLabel_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
