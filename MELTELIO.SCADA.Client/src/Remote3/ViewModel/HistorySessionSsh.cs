using MELTELIO.SCADA.Util;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// The SSH sessions of the user that are still open, each to be opened again with the
    /// configured terminal or SFTP client program.
    /// </summary>
    public class HistorySessionSsh
    {
        public HistorySessionSsh(List<MELTELIO.SCADA.Remote3.Ssh.SessionSsh> sessionsSsh, string fileNameClient, string fileNameClientSftp)
        {
            SessionsSsh = sessionsSsh.Select(item => new SessionSsh(item)).ToList();
            FileNameClient = fileNameClient;
            FileNameClientSftp = fileNameClientSftp;
            CmdStartClient = new RelayCommand(param => Start(FileNameClient, param as SessionSsh), param => !string.IsNullOrEmpty(FileNameClient) && param is SessionSsh);
            CmdStartClientSftp = new RelayCommand(param => Start(FileNameClientSftp, param as SessionSsh), param => !string.IsNullOrEmpty(FileNameClientSftp) && param is SessionSsh);
        }

        public List<SessionSsh> SessionsSsh { get; }

        public string FileNameClient { get; }

        public string FileNameClientSftp { get; }

        public RelayCommand CmdStartClient { get; }

        public RelayCommand CmdStartClientSftp { get; }

        /// <summary>
        /// Starts the client program with user, host and port of the session.
        /// </summary>
        private static void Start(string fileName, SessionSsh sessionSsh)
        {
            var session = sessionSsh.SessionSshM;
            Process.Start(new ProcessStartInfo(fileName, $"-P {session.Port} {session.UserName}@{session.NameHost}") { UseShellExecute = false });
        }
    }
}
