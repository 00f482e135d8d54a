/*
 * Byte-packed 6-byte request: a signed 32-bit box index directly followed by a 16-bit application
 * id.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_OpenByIndex_IN 
    {
        internal Int32 iBoxIndex;
        internal UInt16 wAppID;
    } // NCBIOS_OpenByIndex_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
