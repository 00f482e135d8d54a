/*
 * Message transmission settings with two modem-and-connection pairs; the connection strings stay
 * null until assigned.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class MsgTxSetting
    {
        public byte Id { get; set; }
        public byte Level { get; set; }
        public byte AutomTestMsgDayInterval { get; set; }
        public byte ModemId1 { get; set; }
        public string Connection1 { get; set; }
        public byte ModemId2 { get; set; }
        public string Connection2 { get; set; }
    }
}
