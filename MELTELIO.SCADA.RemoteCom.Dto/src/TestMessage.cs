/*
 * Target host and port for a test message, with a countdown in seconds until it is sent.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class TestMessage
    {
        public string NameHost { get; set; }

        public int Port { get; set; }

        public ushort CntSecondsUntilSend { get; set; }
    }
}
