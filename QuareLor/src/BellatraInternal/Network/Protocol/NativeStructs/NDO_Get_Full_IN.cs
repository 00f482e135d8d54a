/*
 * Byte-packed wrapper around one private NDO_Get_IN, so it shares that struct's 28-byte layout.
 */
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct NDO_Get_Full_IN 
    {
        NDO_Get_IN stGetIn;
    } // NDO_Get_Full_IN
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
