/*
 * Native location record packed at 4 bytes with Unicode strings: a bind flag and two accuracy
 * bytes, a reserved word, five doubles for position and error, eight fixed 128-character strings,
 * then detail level and a reserved word.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    /* DO_GEO_DATA */
    [StructLayout(LayoutKind.Sequential, Pack = (4), CharSet = CharSet.Unicode)]
    internal struct DO_GEO_DATA
    {
        internal UInt16 wBindFlag;
        internal Byte desiredLatLongAccuracy;
        internal Byte desiredCivicAddressAccuracy;
        /// <summary>
        /// Fills bytes 4 to 7, so the doubles start at offset 8.
        /// </summary>
        UInt32 dwReserved;
        internal Double latitude;
        internal Double longitude;
        internal Double errorRadius;
        internal Double altitude;
        internal Double altitudeError;
        /// <summary>
        /// ByValTStr with the Unicode charset stores each string inline as 128 UTF-16 units, 256
        /// bytes; longer text is truncated.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (128))]
        string latLongSensorID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (128))]
        string civicAddressSensorID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (128))]
        string AddressLine1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (128))]
        string AddressLine2;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (128))]
        string City;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (128))]
        string CountryRegion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (128))]
        string PostalCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (128))]
        string StateProvince;
        /// <summary>
        /// Follows 8 + 5 × 8 + 8 × 256 = 2096 bytes, so with the last reserved word the struct is
        /// 2104 bytes.
        /// </summary>
        internal UInt32 detailLevel;
        UInt32 dwReserved2;
    } // DO_GEO_DATA
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
