/*
 * Extended byte-packed box description: a leading structure size, then the same 42-byte sequence
 * as CBIOS_BOX_INFO, then developer id, MPI byte, type and two more RAM sizes, 61 bytes in all.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct CBIOS_BOX_INFO_ADV 
    {
        internal UInt32 dwStructSize;

        internal UInt32 dwBoxName;
        internal UInt32 dwModel;
        internal UInt32 dwApp;
        internal UInt16 wCBIOS ;
        /// <summary>
        /// Private, unlike its neighbours, yet it still occupies offset 18, so the fields after it
        /// keep their places.
        /// </summary>
        Byte bAppPolicy ;
        internal Byte bLogin ;
        internal Byte bHiVersion ;
        internal Byte bLoVersion ;
        internal UInt32 dwRAMLen ;
        internal UInt32 dwSize_RAM1 ;
        internal UInt32 dwSize_RAM2 ;
        internal UInt32 dwSize_RAM3 ;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)(CbiosConsts.LABEL_LEN))]
        internal Byte[] bBoxLabel;
        /// <summary>
        /// Starts at offset 46, after the 4-byte size and the 42-byte shared part.
        /// </summary>
        internal UInt32 dwDeveloperID;
        internal Byte bMPI ;
        internal UInt16 wType ;
        internal UInt32 dwSize_RAM4 ;
        internal UInt32 dwSize_RAM5 ;
    } // CBIOS_BOX_INFO_ADV
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
