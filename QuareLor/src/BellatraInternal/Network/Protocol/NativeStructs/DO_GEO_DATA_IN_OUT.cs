/*
 * Native in/out wrapper: the 2104-byte DO_GEO_DATA, then a millisecond timeout and a signed
 * extended error, 2112 bytes at 4-byte packing.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (4), CharSet = CharSet.Unicode)]
    internal struct DO_GEO_DATA_IN_OUT 
    {
        internal DO_GEO_DATA geoData;
        internal UInt32 dwTimeoutMsec;
        internal Int32 extError;
    } // DO_GEO_DATA_IN_OUT
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
