/*
 * Wraps one SSH tunnel with commands to connect it, disconnect it and start a local application
 * through it. Executable and Arguments are templates taken from the application entry. Each
 * "{port}" in them is replaced by the tunnel's forwarded port every time they are read. All three
 * operations report failures through dataApp.ShowError rather than throwing. Disposing this object
 * disposes the tunnel it was given.
 */
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.RemoteCom.Service;
using MELTELIO.SCADA.Util;
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class SshTunnelOperation : IDisposable
    {
        #region varaibles
        /// <summary>
        /// Used only to show error messages to the user.
        /// </summary>
        private readonly Data.dataApp dataApp;
        private Data.SshTunnelApplication _sshTunnelApplication;
        #endregion

        #region constructors
        public SshTunnelOperation(Data.dataApp dataApp, ISshTunnel sshTunnel, Data.SshTunnelApplication sshTunnelApplication)
        {
            this.dataApp = dataApp;
            SshTunnel = sshTunnel;
            _sshTunnelApplication = sshTunnelApplication;
            CmdSshTunnelConnect = new RelayCommand(async param => await ExeSshTunnelConnectAsync());
            CmdSshTunnelDisconnect = new RelayCommand(async param => await ExeSshTunnelDisconnectAsync());
            // Start is enabled only while the resolved Executable is not empty. A missing template
            // gives null, which counts as empty.
            CmdApplicationStart = new RelayCommand(async param => await ExeApplicationStartAsync(), param => !string.IsNullOrEmpty(Executable));
        }
        #endregion

        #region destructors
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only disposing true releases the tunnel. With false, nothing is done.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                SshTunnel.Dispose();
            }
        }
        #endregion

        #region properties
        public ISshTunnel SshTunnel { get; }

        /// <summary>
        /// Example: the template "-P {port}" with forwarded port 50022 gives "-P 50022". A null
        /// template stays null.
        /// </summary>
        public string Executable { get { return _sshTunnelApplication.Executable?.Replace("{port}", SshTunnel.ForwardedPort.ToString()); } }
        public string Arguments { get { return _sshTunnelApplication.Arguments?.Replace("{port}", SshTunnel.ForwardedPort.ToString()); } }

        public RelayCommand CmdSshTunnelConnect { get; }
        public RelayCommand CmdSshTunnelDisconnect { get; }
        public RelayCommand CmdApplicationStart { get; }
        #endregion

        #region methods
        /// <summary>
        /// Errors are shown to the user, not rethrown. An ActionIsAlreadyExecuted error gets its own
        /// message about the one minute wait.
        /// </summary>
        public async Task ExeSshTunnelConnectAsync()
        {
            try
            {
                await SshTunnel.ConnectAsync();
            }
            catch (ServiceException e)
            {
                if (e.ErrorCode == ErrorCode.ActionIsAlreadyExecuted)
                {
                    dataApp.ShowError("Connecting SSH tunnel failed", "For security reasons, a new SSH tunnel can only be created after one minute.");
                }
                else
                {
                    dataApp.ShowError("Connecting SSH tunnel failed", e.Message);
                }
            }
            catch (Exception e)
            {
                dataApp.ShowError("Connecting SSH tunnel failed", e.Message);
            }
        }

        public async Task ExeSshTunnelDisconnectAsync()
        {
            try
            {
                await SshTunnel.DisconnectAsync();
            }
            catch (Exception e)
            {
                // Disconnect failures of any type are shown here, so callers such as the delete
                // command can go on afterwards.
                dataApp.ShowError("Disconnecting SSH tunnel failed", e.Message);
            }
        }

        public async Task ExeApplicationStartAsync()
        {
            try
            {
                // Process.Start runs on a pool thread, so the calling thread is not held up. Its
                // exceptions reach the catch below through the await. UseShellExecute lets the
                // shell open the file. ErrorDialog shows the system's own dialog when the start
                // fails.
                await Task.Run(() =>
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = Executable,
                        Arguments = Arguments,
                        ErrorDialog = true,
                        UseShellExecute = true
                    }));
            }
            catch (Exception e)
            {
                dataApp.ShowError("Starting application failed", e.Message);
            }
        }
        #endregion
    }
}
