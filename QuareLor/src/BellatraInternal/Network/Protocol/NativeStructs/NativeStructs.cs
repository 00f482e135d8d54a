/*
 * Declares fixed-layout structures, packed with no padding (Pack = 1), that describe binary
 * messages exchanged through marshaling: a packet header, an encrypted-data header, a
 * machine-information record with a nested version block, and request and response records keyed
 * by a 50-element project GUID. Fields lie in declaration order, so reordering or resizing any
 * field shifts every later offset and changes the binary layout. Nested structs are embedded
 * inline rather than referenced.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    /// <summary>
    /// Bellatra 32 bit OS version structure
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct VERSION_STRUCT
    {
        /// <summary>
        /// Four consecutive 32-bit values, so the struct occupies 16 bytes with no padding.
        /// </summary>
        internal uint dwMajorVersion;
        internal uint dwMinorVersion;
        internal uint dwMajorBuild;
        internal uint dwMinorBuild;
    }

    /// <summary>
    /// Bellatra 32 bit information structure
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct NETCBIOS_USER_INFO1
    {
        /// <summary>
        /// Each ByValArray field is embedded inline with exactly SizeConst elements; a managed
        /// array of a different length makes marshaling throw, so callers must allocate full-size
        /// arrays.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal char[] szComputerName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        internal char[] szIP;
        /// <summary>
        /// Six raw bytes, the length of a MAC address.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        internal byte[] bMACData;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal char[] szUserName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal char[] szAppFileName;
        internal uint dwVolumeSN;

        /// <summary>
        /// Embedded inline after the volume serial, adding 16 bytes to the end of the record.
        /// </summary>
        internal VERSION_STRUCT stOSVersion;
    }

    
    /// <summary>
    /// Bellatra 32 bit transport structure of requested information
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct NETCBIOS_USER_INFO
    {
        /// <summary>
        /// A single byte placed ahead of the record; with Pack = 1 the record starts at offset 1,
        /// not 4.
        /// </summary>
        internal byte bVer;
        internal NETCBIOS_USER_INFO1 info;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PACKET_DATA
    {
        /// <summary>
        /// Six 32-bit fields make a 24-byte header, with dwDataLen last at offset 20.
        /// </summary>
        internal uint dwPacketType;
        internal uint dwSessionHandle;
        internal uint dwErrorCode;
        internal uint dwProtVersion;
        internal uint dwCRC;
        internal uint dwDataLen;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PACKET_CRYPTED_DATA
    {
        /// <summary>
        /// A 16-byte header; unlike PACKET_DATA, the length comes first and no CRC or error code is
        /// carried.
        /// </summary>
        internal uint dwDataLen;
        internal uint dwSessionHandle;
        internal uint dwDataType;
        internal uint dwProtVersion;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct NRUMS_Activate_IN
    {
        /// <summary>
        /// projGuid has the same 50-element width as in the other NRUMS request structs.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        internal char[] projGuid;
        internal uint dwDataSize;
    }
 
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct NDO_Get_OUT
    {
        internal uint dwOutDataSize;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct NDO_Operation_IN
    {
        internal uint dwDoID;
        internal uint dwOperation;
        internal uint dwDataSize;
        internal uint dwParameter;
        /// <summary>
        /// bPass is 16 raw bytes placed inline after four 32-bit fields, starting at offset 16.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        internal byte[] bPass;
    }


    /// <summary>
    /// Proizvodi zahtjev u binarnom formatu na osnovu projektnog guid-a
    /// Odgovor je tipa NRUMS_GetReq_IN/OUT.
    /// Za prebacivanje u objektnu formu koristiti BellatraConnectionRequiredData_NetClient.getObjectified()
    /// Vraca se uvijek tip NRUMS_GetReq_IN.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct NRUMS_GetReq_IN //get req
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        internal char[] projGuid;
        /// <summary>
        /// flRegenerate is a 32-bit field rather than a bool, so its marshaled size stays fixed at
        /// 4 bytes.
        /// </summary>
        internal uint flRegenerate;
        internal uint dwOutDataSize;
    }

    /// <summary>
    /// Proizvodi odgovor u binarnom formatu na osnovu projGuid-a
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct NRUMS_GetReq_OUT
    {
        internal uint dwOutDataSize;
    }
    
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct NRUMS_IsGeneratedReq_IN //izgenerisan req
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        internal char[] projGuid;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct NRUMS_IsGeneratedReq_OUT
    {
        /// <summary>
        /// The response carries only this single 32-bit value.
        /// </summary>
        internal uint flRes;
    }
}
