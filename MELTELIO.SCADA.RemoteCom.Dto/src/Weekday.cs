/*
 * Byte codes run from 1 (Sunday) to 7 (Saturday), then the groups 8, 9 and 255. They do not match
 * System.DayOfWeek, where Sunday is 0.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
	public enum Weekday : byte
{
	Sunday				= 1,
	Monday				= 2,
	Tuesday				= 3,
	Wednesday			= 4,
	Thursday			= 5,
	Friday				= 6,
	Saturday			= 7,
	MondayUntilFriday	= 8,
	SaturdayUntilSunday	= 9,
	AllDays				= 255
}
}
