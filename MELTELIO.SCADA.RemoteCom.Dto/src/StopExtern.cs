/*
 * Int codes 0 to 5, held one at a time. The default value 0 is IceAccretionDetection, not Off.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
	public enum StopExtern
	{
		IceAccretionDetection      = 0,
		Shadow                     = 1, 
		AnimalProtection           = 2,
		Off                        = 3,
		Start                      = 4,
		Stop                       = 5,
	}
}
