using Renci.SshNet;
using Renci.SshNet.Common;
using System;
using System.Net;
using System.Threading.Tasks;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    /// <summary>
    /// One instance may connect repeatedly; each connect disposes the previous client first.
    /// </summary>
    public class SshTunnelClient : ISshTunnelClient, IDisposable
    {
        private readonly ISshTunnel sshTunnel;

        /// <summary>
        /// Undlerying ssh client.
        /// </summary>
        private SshClient sshClient;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sshTunnel">Reference of ssh tunnel.</param>
        public SshTunnelClient(ISshTunnel sshTunnel)
        {
            this.sshTunnel = sshTunnel;
        }

        /// <summary>
        /// Method Dispose called implicitely by "using" statement.
        /// </summary>
        public void Dispose()
        {
            // Releases the SSH client, which also drops forwarded ports held by it.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Method called from implicitly called method Dispose.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Free remaining managed objects.
                sshClient?.Dispose();
            }

        }

        /// <summary>
        /// Connects this client to the ssh server.
        /// </summary>
        /// <param name="credential">Username and password.</param>
        /// <param name="sshServerNameHost">Name or IP address of the server.</param>
        /// <param name="sshServerPort">TCP port of the ssh server.</param>
        /// <param name="sshServerValidateHostKeyFingerprint">Validate host key fingerprint?</param>
        /// <param name="sshServerHostKeyFingerPrint">Expected host fingerprint.</param>
        /// <param name="tunnelTargetNameHost">Name or IP address of the target host behind the tunnel.</param>
        /// <param name="tunnelTargetPort">TCP port of the target host behind the tunnel.</param>
        /// <returns>Returns the tunnel target port of local host.</returns>
        /// <exception cref="Exception"></exception>
        public async Task<uint> ConnectAsync(NetworkCredential credential, string sshServerNameHost, int sshServerPort, bool sshServerValidateHostKeyFingerprint, string sshServerHostKeyFingerPrint, 
            string tunnelTargetNameHost, int tunnelTargetPort)
        {
            // hand over execution to asynchronous method
            await Task.Yield();

            // disconnect if connected, client may be used multiple times
            sshClient?.Dispose();

            // return result over
            TaskCompletionSource<byte[]> result = new TaskCompletionSource<byte[]>();

            // create client
            sshClient = new SshClient(sshServerNameHost, sshServerPort, credential.UserName, credential.Password);

            // connect error
            sshClient.ErrorOccurred += ErrorOccurred;

            // host key rejected during key exchange
            bool isHostKeyRejected = false;

            // on fingerprint received
            sshClient.HostKeyReceived += ( object sender, HostKeyEventArgs args ) =>
            {
                // The fingerprint is handed to the awaiting code before the check, so the await
                // after Connect always completes once a host key arrived.
                result.TrySetResult( args.FingerPrint );

                // reject an unexpected host key before credentials are sent
                if( sshServerValidateHostKeyFingerprint == true && sshServerHostKeyFingerPrint != Convert.ToBase64String( args.FingerPrint ) )
                {
                    isHostKeyRejected = true;
                    // Refusing trust makes Connect fail before credentials are sent; the flag lets
                    // the catch filter tell this apart from other connection errors.
                    args.CanTrust = false;
                }
            };

            // connect
            try
            {
                sshClient.Connect();
            }
            catch( SshConnectionException ) when( isHostKeyRejected )
            {
                // Other connection exceptions are not caught and reach the caller unchanged.
                throw new Exception( "SSH server host key fingerprint is invalid." );
            }

            // wait for fingerprint
            string fingerPrint=Convert.ToBase64String( await result.Task );

            // check host key fingerprint
            if( sshServerValidateHostKeyFingerprint == true && sshServerHostKeyFingerPrint != fingerPrint )
                throw new Exception( "SSH server host key fingerprint is invalid." );

            // create ssh tunnel to host behind
            ForwardedPortLocal forwardedPortLocal = new ForwardedPortLocal( "localhost", tunnelTargetNameHost, (uint) tunnelTargetPort );
            // The port must be added to the client before Start, or Start has no session to
            // forward through.
            sshClient.AddForwardedPort( forwardedPortLocal );
            forwardedPortLocal.Start();

            // A local port given as zero by SSH.NET's default binding is chosen by the system;
            // callers must connect to this returned port.
            return forwardedPortLocal.BoundPort;
        }
        private void ErrorOccurred(
            object sender,
            ExceptionEventArgs eventArgs )
        {
            // Any SSH error marks the tunnel disconnected; no reconnect is attempted here.
            sshTunnel.SshTunnelStatus = SshTunnelProvider.SshTunnelStatus.Disconnected;
        }

        /// <summary>
        /// Disconnects ssh tunnel.
        /// </summary>
        /// <returns></returns>
        public async Task DisconnectAsync()
        {
            // hand over execution to asynchronous method
            await Task.Yield();

            // stop all tunnels
            foreach( var item in sshClient.ForwardedPorts )
            {
                // Forwarding is stopped before the session disconnects so local listeners close
                // first.
                item.Stop();
            }

            // disconnect
            sshClient.Disconnect();
        }
    }
}
