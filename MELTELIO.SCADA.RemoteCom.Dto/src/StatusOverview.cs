/*
 * Ok is zero, so HasFlag(Ok) is true for every value; test for Ok by equality instead.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
	[Flags]
	public enum StatusOverview : byte
	{
		Ok			= 0x00,
		Error		= 0x01,
		Warning		= 0x02,
	}
}
