/*
 * Byte-packed reply wrapping one VERSION_STRUCT, so its size and layout are that struct's.
 */
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_GetServerVersion_OUT 
    {
        internal VERSION_STRUCT stServerVersion ;
    } // NCBIOS_GetServerVersion_OUT
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
