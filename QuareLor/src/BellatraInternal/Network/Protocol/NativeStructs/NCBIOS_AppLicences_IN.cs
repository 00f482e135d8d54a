/*
 * Byte-packed 2-byte request carrying only a 16-bit application id.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_AppLicences_IN 
    {
        internal UInt16 wAppID;
    } // NCBIOS_AppLicences_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
