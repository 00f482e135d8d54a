/*
 * Byte-packed 4-byte request carrying one signed 32-bit box index.
 */
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_GetSerialNumI_IN 
    {
        internal int iBoxIndex;
    } // NCBIOS_GetSerialNumI_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
