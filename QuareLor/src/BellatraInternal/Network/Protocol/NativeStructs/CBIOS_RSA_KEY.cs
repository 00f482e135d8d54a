/*
 * Byte-packed native RSA key: a structure size, modulus and private-exponent lengths, then two
 * fixed 256-byte buffers, 520 bytes in all.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct CBIOS_RSA_KEY 
    {
        internal UInt32 dwStructSize;
        /// <summary>
        /// Both arrays are marshalled inline at CBU2_MAX_RSA_KEY_LEN bytes whatever these length
        /// fields hold.
        /// </summary>
        internal UInt16 wModulusLen;
        internal UInt16 wPrivExpLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((int)(CbiosConsts.CBU2_MAX_RSA_KEY_LEN)))]
        internal Byte[] ubModulus;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((int)(CbiosConsts.CBU2_MAX_RSA_KEY_LEN)))]
        internal Byte[] ubPrivExp;
    } // CBIOS_RSA_KEY
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
