/*
 * Byte-packed 8-byte reply of two 32-bit values, pdwRuleid then pdwNetLic, both held as plain
 * numbers.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_AppLicences_OUT 
    {
        internal UInt32 pdwRuleid;
        internal UInt32 pdwNetLic;
    } // NCBIOS_AppLicences_OUT
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
