using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    /// <summary>
    /// Single UInt32 request, 4 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_GetServerInfoEx_IN 
    {
        // size of CBIOS_SERVER_INFO_EX structure, value passed to NCBIOS_GetServerInfoEx function
        internal UInt32 dwStructSize ; 
    } // NCBIOS_GetServerInfoEx_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
