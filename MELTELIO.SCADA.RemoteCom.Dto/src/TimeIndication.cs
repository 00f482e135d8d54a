/*
 * Ten implicitly numbered codes from 0 to 9. Each name pairs a first part and a second part around
 * an underscore, and reordering members changes their stored values.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
	public enum TimeIndication
	{
		Absolute_Absolute,
		Relative_Relative,
		RelativePlusOffset_Absolute,
		RelativeMinusOffset_Absolute,
		Absolute_RelativePlusOffset,
		Absolute_RelativeMinusOffset,
		RelativePlusOffset_RelativePlusOffset,
		RelativePlusOffset_RelativeMinusOffset,
		RelativeMinusOffset_RelativePlusOffset,
		RelativeMinusOffset_RelativeMinusOffset
	}
}
