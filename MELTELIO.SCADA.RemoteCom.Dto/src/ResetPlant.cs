/*
 * The values are distinct bits 0x01, 0x02 and 0x04, but no [Flags] is declared, so ToString shows
 * a combination such as 3 as a number.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
	public enum ResetPlant : byte
	{
		Software			= 0x01,
		Hardware			= 0x02,
		AcknowledgeError	= 0x04
	}
}
