/*
 * Int code in which 0 is Undefined, which is also the type's default, and 1 is OpcUa.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
	public enum SourceControl
	{
		Undefined = 0,
        OpcUa     = 1
	}
}
