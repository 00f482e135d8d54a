/*
 * Byte-packed reply wrapping one CBIOS_APP_INFO, giving it that struct's 8-byte layout.
 */
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_GetAppInfoI_OUT 
    {
        internal CBIOS_APP_INFO pAppInfo;
    } // NCBIOS_GetAppInfoI_OUT
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
