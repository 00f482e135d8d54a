/*
 * Byte-packed 4-byte request carrying one 32-bit dwDoID.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NDO_DeleteReference_IN 
    {
        internal UInt32 dwDoID;
    } // NDO_DeleteReference_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
