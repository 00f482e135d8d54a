/*
 * Flag byte over the low four bits; for example, 0x06 is Active together with Error.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
	[Flags]
	public enum StatusInverter : byte
	{
		Approved	= 0x01,
		Active		= 0x02,
		Error		= 0x04,
		Warning		= 0x08
	}
}
