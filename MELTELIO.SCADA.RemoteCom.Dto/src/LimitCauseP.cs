/*
 * Plain codes 0 to 4, held one at a time rather than as flags; 0 is NoLimit.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
	public enum LimitCauseP : ushort
	{
		NoLimit                 = 0,
		PMax_S_                 = 1,
		PMax_U_                 = 2,
		PMax_Parameter_         = 3,
		PMaxWfStop              = 4
	}
}
