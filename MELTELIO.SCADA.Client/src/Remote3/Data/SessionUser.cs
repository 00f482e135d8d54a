/*
 * Links a session user to the reportMgmt given at construction, which cannot be replaced
 * afterwards.
 */
namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class SessionUser
    {
        public SessionUser(reportMgmt reportMgmt)
        {
            ReportMgmt = reportMgmt;
        }

        public reportMgmt ReportMgmt { get; private set; }
    }
}
