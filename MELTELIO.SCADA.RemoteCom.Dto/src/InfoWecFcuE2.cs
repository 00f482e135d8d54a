/*
 * Flag word whose defined bits are 0, 1 and 9 (0x0001, 0x0002 and 0x0200).
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
	[Flags]
	public enum InfoWecFcuE2 : ushort
	{
		WecFarmStop                 = 1 << 0,
		WecRapidDownward            = 1 << 1,
		WecFarmStartBlockActive     = 1 << 9
	}
}
