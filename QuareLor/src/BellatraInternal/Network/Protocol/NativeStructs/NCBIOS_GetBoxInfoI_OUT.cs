/*
 * Byte-packed reply wrapping one private CBIOS_BOX_INFO, 42 bytes in all.
 */
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_GetBoxInfoI_OUT 
    {
        CBIOS_BOX_INFO pBoxInfo;
    } // NCBIOS_GetBoxInfoI_OUT
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
