/*
 * Byte-packed 28-byte AES request: key index, mode and data length as 32-bit words, then the
 * KEY_LEN (16) byte pIV array inline.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_CBU2_CryptAES_IN 
    {
        internal UInt32 dwKeyIndex;
        internal UInt32 dwMode;
        internal UInt32 dwLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((int)(CbiosConsts.KEY_LEN)))]
        internal Byte[] pIV;
    } // NCBIOS_CBU2_CryptAES_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
