/*
 * Byte-packed native box description of 42 bytes: three 32-bit words, a 16-bit word, four single
 * bytes, four 32-bit sizes and a LABEL_LEN (8) byte label. Every field is private but still holds
 * its offset, so reordering or removing one shifts all later fields.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = (1))]
    internal struct CBIOS_BOX_INFO 
    {
        UInt32 dwBoxName;
        UInt32 dwModel;
        UInt32 dwApp;
        UInt16 wCBIOS ;
        Byte bAppPolicy ;
        Byte bLogin ;
        Byte bHiVersion ;
        Byte bLoVersion ;
        UInt32 dwRAMLen ;
        UInt32 dwSize_RAM1 ;
        UInt32 dwSize_RAM2 ;
        UInt32 dwSize_RAM3 ;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)(CbiosConsts.LABEL_LEN))]
        Byte[] bBoxLabel;
    } // CBIOS_BOX_INFO
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
