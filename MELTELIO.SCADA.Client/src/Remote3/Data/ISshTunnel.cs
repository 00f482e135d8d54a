/*
 * Defines a disposable tunnel tied to a site. It adds display texts, a forwarded port, a duration
 * in minutes and parameterless connect and disconnect to the base status.
 */
using System;
using System.Threading.Tasks;
using MELTELIO.SCADA.SshTunnelProvider;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public interface ISshTunnel : ISshTunnelBase, IDisposable
    {
        string TxtSshServer { get; }

        string TxtTunnelExitTarget { get; }

        uint ForwardedPort { get; }

        ushort MinutesDurationSshServer { get; }

        uint IdSite { get; }

        Task ConnectAsync();

        Task DisconnectAsync();
    }
}
