/*
 * Byte-packed 28-byte request: a 32-bit key id, a 16-byte bPass array inline, then the output and
 * input buffer lengths as 32-bit words.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_CryptInternalRSA_IN 
    {
        internal UInt32 dwKeyID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((int)(CbiosConsts.PASSW_LEN)))]        
        internal Byte[] bPass;
        internal UInt32 dwOutBufferLen;
        internal UInt32 dwInBufferLen;
    } // NCBIOS_CryptInternalRSA_IN 
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
