/*
 * Byte-packed 16-byte RSA request of four 32-bit words: key index, mode, then the output and input
 * buffer lengths.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_CBU2_CryptRSA_IN 
    {
        internal UInt32 dwKeyIndex;
        internal UInt32 dwMode;
        internal UInt32 dwOutBufferLen;
        internal UInt32 dwInBufferLen;
    } // NCBIOS_CBU2_CryptRSA_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
