/*
 * Holds one settable flag, IsIgnoreWarning, without change notification.
 */
namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class WarningExpiredCertificate
    {
        public bool IsIgnoreWarning { get; set; }
    }
}
