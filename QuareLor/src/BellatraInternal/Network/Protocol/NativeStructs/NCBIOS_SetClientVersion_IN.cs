/*
 * Byte-packed request wrapping one VERSION_STRUCT; it has no other fields, so its layout is that
 * struct's.
 */
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NCBIOS_SetClientVersion_IN
    {
        // The client version structure
        internal VERSION_STRUCT stClientVersion ;
    } // NCBIOS_SetClientVersion_IN    
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
