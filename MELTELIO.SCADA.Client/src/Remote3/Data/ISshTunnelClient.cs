/*
 * Declares the connection states of an SSH tunnel and a disposable interface that asynchronously
 * opens a tunnel, through an SSH server with optional host-key fingerprint checking, to a target
 * host and port, and closes it.
 */
#nullable enable

using System;
using System.Net;
using System.Threading.Tasks;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public enum SshTunnelStatus
    {
        Disconnected,
        Connecting,
        Connected
    }

    public interface ISshTunnelClient : IDisposable
    {
        Task<uint> ConnectAsync(NetworkCredential credential, String sshServerNameHost, Int32 sshServerPort, Boolean sshServerValidateHostKeyFingerprint, String? sshServerHostKeyFingerPrint, String tunnelTargetNameHost, Int32 tunnelTargetPort);

        Task DisconnectAsync();
    }
}
