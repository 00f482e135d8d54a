/*
 * Overrides neither payload method; only the Com arguments "RTU" and 86 set it apart.
 */
namespace MELTELIO.SCADA.Client.Protocol
{
    public class RtuCtrErrReset : Com
    {
        public RtuCtrErrReset() : base("RTU", 86)
        {
        }
    }
}
