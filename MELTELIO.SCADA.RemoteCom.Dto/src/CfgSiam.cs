/*
 * Holds two switches: whether a token is required and whether TLS is required.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class CfgSiam
    {
        public bool IsTokenRequired { get; set; }

        public bool IsTlsRequired { get; set; }
    }
}
