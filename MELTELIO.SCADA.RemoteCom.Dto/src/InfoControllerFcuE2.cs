/*
 * 16-bit flag word in which bits 0 to 2 hold controller state and bits 10 to 13 hold measurement
 * availability and activity. Bits 3 to 9 have no member.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    [Flags]
    public enum InfoControllerFcuE2 : ushort
    {
        ControllerActive = 1 << 0,
        ControllerAutostartActive = 1 << 1,
        ControllerFaulty = 1 << 2,
        Measurement1Avail = 1 << 10,
        Measurement2Avail = 1 << 11,
        Measurement1Active = 1 << 12,
        Measurement2Active = 1 << 13
    }
}
