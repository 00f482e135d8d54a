/*
 * Byte-packed native record of RSA key details: a structure size, an access value and a 16-bit bit
 * count, 10 bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct CBIOS_RSA_KEY_INFO 
    {
        internal UInt32 dwStructSize;
        internal UInt32 dwAccess;
        internal UInt16 wBits;
    } // CBIOS_RSA_KEY_INFO
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
