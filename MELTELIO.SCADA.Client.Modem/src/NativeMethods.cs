using System.Runtime.InteropServices;

/// <summary>
/// Native functions of the modem client: TAPI line calls (tapi32) and the event call (kernel32).
/// Windows only. The line calls return 0 on success, SetEvent returns 0 on failure.
/// </summary>
internal static unsafe class NativeMethods
{
	[DllImport("tapi32.dll")]
	internal static extern int lineShutdown(uint hLineApp);

	[DllImport("tapi32.dll", CharSet = CharSet.Ansi)]
	internal static extern int lineDrop(uint hCall, string lpsUserUserInfo, uint dwSize);

	[DllImport("tapi32.dll")]
	internal static extern int lineClose(uint hLine);

	[DllImport("kernel32.dll")]
	internal static extern int SetEvent(void* hEvent);
}
