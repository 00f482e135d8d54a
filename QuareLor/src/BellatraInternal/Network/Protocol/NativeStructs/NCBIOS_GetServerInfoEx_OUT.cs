/*
 * Byte-packed reply wrapping one CBIOS_SERVER_INFO_EX, giving it that struct's 6-byte layout.
 */
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_GetServerInfoEx_OUT 
    {
        internal CBIOS_SERVER_INFO_EX stServerInfoEx ;
    } // NCBIOS_GetServerInfoEx_OUT
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
