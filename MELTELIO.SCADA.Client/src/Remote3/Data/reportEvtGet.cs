using MELTELIO.SCADA.Client.Protocol;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    /// <summary>
    /// Input of the status report: the event type and optional filters by main and additional code.
    /// </summary>
    public class reportEvtGet : reportGet
    {
        public evtType? bSelType { get; set; }

        public string sFilterEvtMain { get; set; }

        public string sFilterEvtAdd { get; set; }
    }
}
