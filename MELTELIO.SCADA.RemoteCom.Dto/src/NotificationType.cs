/*
 * Byte codes in which Information is 1 and Warning is 10; other values have no member.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
	public enum NotificationType : byte
	{
		Information = 1,
		Warning = 10,
	}
}
