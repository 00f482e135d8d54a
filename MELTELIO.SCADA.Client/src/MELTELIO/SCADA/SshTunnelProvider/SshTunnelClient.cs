/*
 * Opens an SSH connection with SSH.NET, forwards a local port through it to a target host, and
 * returns that local port number. Each ConnectAsync disposes the client left from the previous
 * call. DisconnectAsync stops the ports and closes the connection, and Dispose releases the
 * current client. Library errors on the connection set the shared ISshTunnelBase status to
 * Disconnected.
 */
using System;
using Renci.SshNet;
using System.Net;
using System.Threading.Tasks;
using Renci.SshNet.Common;

namespace MELTELIO.SCADA.SshTunnelProvider
{
    public class SshTunnelClient : ISshTunnelClient
    {
        /// <summary>
        /// The base object is only written to, from the error handler. The client field holds the
        /// live connection across connect, disconnect and dispose.
        /// </summary>
        private ISshTunnelBase _sshTunnelBase;
        private SshClient _sshClient;

        public SshTunnelClient(ISshTunnelBase sshTunnelBase)
        {
            _sshTunnelBase = sshTunnelBase;
        }

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _sshClient?.Dispose();
            }
        }

        #endregion IDisposable

        public async Task<uint> ConnectAsync(
            NetworkCredential credential,
            string sshServerNameHost,
            int sshServerPort,
            bool sshServerValidateHostKeyFingerprint,
            string sshServerHostKeyFingerPrint,
            string tunnelTargetNameHost,
            int tunnelTargetPort)
        {
            // Hands control back to the caller once before the blocking Connect call runs in the
            // continuation.
            await Task.Yield();
            // A repeated connect disposes the earlier client first, so its connection and
            // forwarded ports are released before the new one replaces it.
            _sshClient?.Dispose();

            // Completed from the host key handler during Connect, with the fingerprint bytes the
            // server sent.
            TaskCompletionSource<byte[]> taskCompletionSource = new TaskCompletionSource<byte[]>();
            _sshClient = new SshClient(
                sshServerNameHost,
                sshServerPort,
                credential.UserName,
                credential.Password);
            _sshClient.ErrorOccurred += ErrorOccurred;
            _sshClient.HostKeyReceived += (sender, args) =>
            {
                if (sshServerValidateHostKeyFingerprint
                    && sshServerHostKeyFingerPrint != Convert.ToBase64String(args.FingerPrint))
                {
                    // Setting CanTrust to false makes the library refuse the host key, which
                    // aborts Connect with an exception.
                    args.CanTrust = false;
                }
                // TrySetResult ignores a second run of the handler on the same client, because
                // the completion source is created once per connect.
                taskCompletionSource.TrySetResult(args.FingerPrint);
            };
            _sshClient.Connect();
            // The handler runs inside Connect, so the task is normally complete by now. The
            // fingerprints are compared as Base64 text, so the configured value must be the Base64
            // form of the raw fingerprint bytes.
            string hostKeyFingerPrint = Convert.ToBase64String(await taskCompletionSource.Task);
            if (sshServerValidateHostKeyFingerprint && sshServerHostKeyFingerPrint != hostKeyFingerPrint)
            {
                throw new ArgumentException("SSH server host key fingerprint is invalid.");
            }
            // No local port is given, so the library binds a free port on localhost and BoundPort
            // reports which one. Traffic sent to that port leaves the SSH server toward
            // tunnelTargetNameHost:tunnelTargetPort.
            var forwardedPortLocal = new ForwardedPortLocal(
                "localhost",
                tunnelTargetNameHost,
                (uint)tunnelTargetPort);
            _sshClient.AddForwardedPort(forwardedPortLocal);
            forwardedPortLocal.Start();
            return forwardedPortLocal.BoundPort;
        }

        /// <summary>
        /// Only the status changes here; the client is left for DisconnectAsync or Dispose to
        /// close.
        /// </summary>
        private void ErrorOccurred(object sender, ExceptionEventArgs eventArgs)
        {
            _sshTunnelBase.SshTunnelStatus = SshTunnelStatus.Disconnected;
        }

        /// <summary>
        /// Stops every forwarded port before closing the connection. The client object is kept and
        /// not disposed, so a later ConnectAsync or Dispose releases it. Before any connect, this
        /// does nothing.
        /// </summary>
        public async Task DisconnectAsync()
        {
            await Task.Yield();
            if (_sshClient != null)
            {
                foreach (var forwardedPort in _sshClient.ForwardedPorts)
                {
                    forwardedPort.Stop();
                }
                _sshClient.Disconnect();
            }
        }
    }
}
