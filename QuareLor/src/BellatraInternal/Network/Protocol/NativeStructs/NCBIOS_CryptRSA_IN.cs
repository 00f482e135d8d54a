/*
 * Byte-packed 28-byte request: key memory and key offset words, a 16-byte bPass array, then an
 * input length; the private words still keep their offsets.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_CryptRSA_IN 
    {
        UInt32 dwKeyMemory;
        UInt32 dwKeyOffset;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((int)(CbiosConsts.PASSW_LEN)))]        
        internal Byte[] bPass;
        UInt32 dwInBufferLen;
    } // NCBIOS_CryptRSA_IN 
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
