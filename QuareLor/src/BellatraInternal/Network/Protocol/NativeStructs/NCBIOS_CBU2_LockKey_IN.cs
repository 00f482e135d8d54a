/*
 * Byte-packed 4-byte request carrying a single 32-bit key index.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_CBU2_LockKey_IN 
    {
        internal UInt32 dwKeyIndex;
    } // NCBIOS_CBU2_LockKey_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
