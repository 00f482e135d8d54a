/*
 * Flag byte with bits 0 to 6 defined and no member for bit 7 (0x80). For example, 0x30 is Vol24V
 * together with DCDCDoorOpen.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    [Flags]
	public enum StatusInformation1 : byte
    {
        TemperatureClicker  = 1 << 0,
        SecurityRelais      = 1 << 1,
        Eks                 = 1 << 2,
        Ups                 = 1 << 3,
        Vol24V              = 1 << 4,
        DCDCDoorOpen        = 1 << 5,
        ACDCDoorOpen        = 1 << 6

    }
}
