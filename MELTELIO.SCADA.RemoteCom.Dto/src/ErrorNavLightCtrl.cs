/*
 * Byte flag set whose only defined bits are the top two, 0x40 and 0x80.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    [Flags]
    public enum ErrorNavLightCtrl : byte
    {
        MeasuredValAcq = 1 << 6,
        Communication  = 1 << 7
    }
}
