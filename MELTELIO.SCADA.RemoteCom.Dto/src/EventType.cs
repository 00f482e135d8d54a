/*
 * Four event kinds numbered implicitly from 0 (Status) to 3 (TOWLUM), so reordering members
 * changes their stored values.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
	public enum EventType
	{
		Status,
		Information,
		TURB,
		TOWLUM
	}
}
