/*
 * Byte-packed 20-byte request of five 32-bit words in order: dwDoID, dwDoType, RAM number, offset
 * and a reserved word.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NDO_CreateReference_IN 
    {
        internal UInt32 dwDoID;
        internal UInt32 dwDoType;
        internal UInt32 dwRAMNumber; 
        internal UInt32 dwOffset;
        internal UInt32 dwReserved;
    } // NDO_CreateReference_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
