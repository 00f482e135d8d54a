/*
 * Byte-packed 8-byte request selecting an entry by two signed 32-bit indexes, box first, then
 * application.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_GetAppInfoI_IN 
    {
        internal Int32 iBoxIndex;
        internal Int32 iAppIndex;
    } // NCBIOS_GetAppInfoI_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
