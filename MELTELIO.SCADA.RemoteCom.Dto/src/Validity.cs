/*
 * Int flags in which Good is zero, so test for Good by equality rather than HasFlag.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
	[Flags]
	public enum Validity : int
	{
		Good		= 0x00,
		Invalid		= 0x01,
		Reserved	= 0x02,
		Questionable= 0x04
	}
}
