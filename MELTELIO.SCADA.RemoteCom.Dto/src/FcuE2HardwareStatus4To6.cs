using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
	/// <summary>
	/// The fourth 16-bit fault word; its bits carry no names yet, the word is kept as read.
	/// </summary>
	[Flags]
	public enum HardwareStatus4FcuE2 : ushort
	{
		None = 0
	}

	/// <summary>
	/// The fifth 16-bit fault word; its bits carry no names yet, the word is kept as read.
	/// </summary>
	[Flags]
	public enum HardwareStatus5FcuE2 : ushort
	{
		None = 0
	}

	/// <summary>
	/// The sixth 16-bit fault word; its bits carry no names yet, the word is kept as read.
	/// </summary>
	[Flags]
	public enum HardwareStatus6FcuE2 : ushort
	{
		None = 0
	}
}
