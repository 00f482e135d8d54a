/*
 * Flag byte over bits 0 to 4 (0x01 to 0x10); for example, 0x11 is Error together with Alarm.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
	[Flags]
	public enum StatusSmokeDetector : byte
	{
        Error       =	1 << 0,
        Temperatur	=	1 << 1,
        HeavySoiled	=	1 << 2,
        Soiled		=	1 << 3,
        Alarm		=	1 << 4
	}
}
