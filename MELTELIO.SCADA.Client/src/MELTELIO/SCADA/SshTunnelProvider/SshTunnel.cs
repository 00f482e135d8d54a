/*
 * Defines the tunnel status values and the client contract. ConnectAsync takes credentials, the
 * SSH server with an optional host key fingerprint check, and the target behind the tunnel, and it
 * returns a uint.
 */
using System;
using System.Net;
using System.Threading.Tasks;

namespace MELTELIO.SCADA.SshTunnelProvider
{
    public enum SshTunnelStatus
    {
        Disconnected = 0,
        Connecting = 1,
        Connected = 2
    }

    public interface ISshTunnelBase
    {
        SshTunnelStatus SshTunnelStatus { get; set; }
    }

    public interface ISshTunnelClient : IDisposable
    {
        Task<uint> ConnectAsync(NetworkCredential credential, string sshServerNameHost, int sshServerPort, bool sshServerValidateHostKeyFingerprint, string sshServerHostKeyFingerPrint, string tunnelTargetNameHost, int tunnelTargetPort);

        Task DisconnectAsync();
    }
}
