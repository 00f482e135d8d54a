/*
 * Byte-packed reply wrapping one CBIOS_BOX_INFO_ADV, giving it that struct's 61-byte layout.
 */
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_GetBoxInfoAdvI_OUT 
    {
        internal CBIOS_BOX_INFO_ADV pBoxInfo;
    } // NCBIOS_GetBoxInfoAdvI_OUT
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
