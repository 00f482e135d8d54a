/*
 * Plain codes 0 to 8, held one at a time. After NoLimit, each odd value is a QMin cause and the
 * next even value is the matching QMax cause, for example 3 and 4 for U.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
	public enum LimitCauseQ : ushort
	{
		NoLimit								 = 0,
		QMin_S_                              = 1,
		QMax_S_                              = 2,
		QMin_U_                              = 3,
		QMax_U_                              = 4,
		QMin_P_                              = 5,
		QMax_P_                              = 6,
		QMin_Parameter_                      = 7,
		QMax_Parameter_                      = 8
	}
}
