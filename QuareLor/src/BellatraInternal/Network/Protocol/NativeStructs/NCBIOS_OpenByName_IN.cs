/*
 * Byte-packed 6-byte request: a signed 32-bit dwBoxName followed by a 16-bit application id.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_OpenByName_IN 
    {
        internal Int32 dwBoxName;
        internal UInt16 wAppID;
    } // NCBIOS_OpenByName_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
