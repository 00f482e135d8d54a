/*
 * Flag byte using bits 0x01 to 0x04; for example, 0x05 is Active together with Automatic.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
	[Flags]
	public enum StatusFan : byte
	{
		Active		= 0x01,
		Error		= 0x02,
        Automatic   = 0x04
	}
}
