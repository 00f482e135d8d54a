/*
 * Flag word over bits 0 to 3; for example, 0x0003 means MgmOnline and FcuOnline are both set.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
	[Flags]
	public enum SystemInfoFcuE2 : ushort
	{
		MgmOnline			= 1 << 0,
		FcuOnline			= 1 << 1,
		ScadaCom			= 1 << 2,
		InterfaceActive		= 1 << 3,
	}
}
