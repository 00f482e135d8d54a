/*
 * Opens an SSH tunnel to a SCADA site in two phases. ConnectAsync first uses a short-lived
 * ServiceScada session to check the protocol version, push a SIAM token if the server requires
 * one, and ask the server to start its SSH service, which returns a password. After a fixed wait,
 * it hands that password to the owned SshTunnelClient to open local port forwarding.
 * SshTunnelStatus and ForwardedPort raise change notifications as the sequence progresses.
 * DisconnectAsync and Dispose tear the tunnel down through the same client.
 */
using MELTELIO.SCADA.ClientEssp.ServiceSiam;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.RemoteCom.Service;
using MELTELIO.SCADA.SshTunnelProvider;
using MELTELIO.SCADA.Util;
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;

namespace MELTELIO.SCADA.Client.Remote3.Data;

public class SshTunnel : Notify, ISshTunnel
{
    private readonly MgmtSIAM mgmtSIAM;
    private readonly NetworkCredential credential;
    private readonly string sshServerNameHost;
    private readonly int sshServerPort;
    private readonly bool sshServerValidateHostKeyFingerprint;
    private readonly string sshServerHostKeyFingerPrint;
    private readonly string tunnelExitTargetNameHost;
    private readonly int tunnelExitTargetPort;
    private readonly MELTELIO.SCADA.Remote3.Site.OperatingSystem operatingSystem;
    private readonly Action<string, int> reportProgress;
    private uint forwardedPort;
    private SshTunnelProvider.SshTunnelStatus sshTunnelStatus;
    private readonly ISshTunnelClient sshTunnelClient;

    public SshTunnel
    (
        MgmtSIAM mgmtSIAM,
        NetworkCredential credential,
        string sshServerNameHost,
        int sshServerPort,
        bool sshServerValidateHostKeyFingerprint,
        string sshServerHostKeyFingerPrint,
        string tunnelExitTargetNameHost,
        int tunnelExitTargetPort,
        ushort minutesDurationSshServer,
        uint idSite,
        MELTELIO.SCADA.Remote3.Site.OperatingSystem operatingSystem,
        Action<string, int> reportProgress
    )
    {
        this.mgmtSIAM = mgmtSIAM;
        this.credential = credential;
        this.sshServerNameHost = sshServerNameHost;
        this.sshServerPort = sshServerPort;
        this.sshServerValidateHostKeyFingerprint = sshServerValidateHostKeyFingerprint;
        this.sshServerHostKeyFingerPrint = sshServerHostKeyFingerPrint;
        this.tunnelExitTargetNameHost = tunnelExitTargetNameHost;
        this.tunnelExitTargetPort = tunnelExitTargetPort;
        MinutesDurationSshServer = minutesDurationSshServer;
        IdSite = idSite;
        this.operatingSystem = operatingSystem;
        this.reportProgress = reportProgress;
        // The client is given this tunnel instance and is disposed together with it.
        sshTunnelClient = new SshTunnelClient(this);
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        // Only managed cleanup is done here: the tunnel client is disposed when the call comes
        // from Dispose().
        if (disposing)
        {
            sshTunnelClient.Dispose();
        }
    }

    /// <summary>
    /// Host:port display strings for the SSH server and for the target reached through the tunnel.
    /// </summary>
    public string TxtSshServer => $"{sshServerNameHost}:{sshServerPort}";

    public string TxtTunnelExitTarget => $"{tunnelExitTargetNameHost}:{tunnelExitTargetPort}";

    public uint ForwardedPort
    {
        get => forwardedPort;
        private set
        {
            forwardedPort = value;
            OnPropertyChanged("ForwardedPort");
        }
    }

    public ushort MinutesDurationSshServer { get; }

    public uint IdSite { get; }

    public SshTunnelProvider.SshTunnelStatus SshTunnelStatus
    {
        get => sshTunnelStatus;
        set
        {
            sshTunnelStatus = value;
            OnPropertyChanged("SshTunnelStatus");
        }
    }

    /// <summary>
    ///   Start ssh server at Scada server
    /// </summary>
    public async Task ConnectAsync()
    {
        // Esld sites use the configured SSH port for this setup session; other systems use the
        // fixed port 4001. The tunnel itself always uses sshServerPort.
        int sshPortSca = operatingSystem == MELTELIO.SCADA.Remote3.Site.OperatingSystem.Esld ? sshServerPort : 4001;

        // Requires the running application to be applicationRemote; its version identifies this
        // client to the server.
        ClientDescription clientDescription =
            new(IdClient.Remote3, ((Application.Current as applicationRemote).DataApp).Version);

        // Uses a single TCP connection; the final flag is true only for Esld sites.
        ServiceScada serviceScada =
            new
            (
                IdSite,
                Array.Empty<ConnectionTcp>()
                     .Append(new ConnectionTcp() { NameHost = sshServerNameHost, Port = sshPortSca }),
                credential,
                clientDescription,
                null,
                null,
                null,
                "SCADA",
                operatingSystem == MELTELIO.SCADA.Remote3.Site.OperatingSystem.Esld
            );

        try
        {
            SshTunnelStatus = SshTunnelProvider.SshTunnelStatus.Connecting;

            // Set inside the action and read after it, so forwarding starts only once StartSsh has
            // returned.
            string? passwordSsh = null;

            reportProgress("Connecting to SCADA server", 0);

            await serviceScada.RunActionAsync
            (
                async () =>
                {
                    Version versionRequired = new Version(1, 65);
                    // Servers below protocol 1.65 are rejected before any token or SSH call is
                    // made.
                    if (serviceScada.VersionProtocol < versionRequired)
                    {
                        throw new Exception($"The protocol version is to low. Minimum version: {versionRequired}");
                    }

                    reportProgress("Reading SIAM configuration", 10);
                    bool oIsTokenRequired = (await serviceScada.AcquireCfgSiamAsync()).IsTokenRequired;
                    if (oIsTokenRequired)
                    {
                        // The server's own date and time is passed to the token request instead of
                        // the local clock.
                        CfgDateTime objCfgDateTime = await serviceScada.AcquireCfgDateTimeAsync();
                        reportProgress("Reading token from IDP", 30);
                        byte bIdGroup = 132;
                        byte[] aoPayload = new byte[1];
                        GetTokenResult1 objGettokenResult1 = await mgmtSIAM.GetTokenAsync
                        (
                            IdSite,
                            aoPayload,
                            bIdGroup,
                            objCfgDateTime.DateTime,
                            false,
                            serviceScada.VersionProtocol
                        );
                        // Any status other than NoError aborts the connect; the catch below then
                        // marks the tunnel Disconnected.
                        if (objGettokenResult1.Status != ClientEssp.ServiceSiam.TokenStatus.NoError)
                        {
                            throw new Exception($"Reading of token from IDP failed. Status: {objGettokenResult1.Status}");
                        }
                        reportProgress("Updating token at SCADA server", 40);
                        await serviceScada.UpdateToken(objGettokenResult1.SignedTokenData);
                    }
                    // The duration is sent in seconds and cast to ushort, so values up to 1092
                    // minutes (65520 s) pass unchanged.
                    passwordSsh = await serviceScada.StartSsh(serviceScada.VersionProtocol, (ushort)(MinutesDurationSshServer * 60), true);
                }
            );

            // Fixed 2 s pause that gives the SSH server time to start before the first login.
            int delayMs = 2000;
            reportProgress("Waiting for SSH server to start", 60);
            await Task.Delay(delayMs);

            reportProgress("Start local port forwarding", 80);
            // Logs in as 'sshtunnel' with the password from StartSsh; the returned value is the
            // local port being forwarded.
            ForwardedPort =
                await sshTunnelClient.ConnectAsync
                (
                    new NetworkCredential("sshtunnel", passwordSsh),
                    sshServerNameHost,
                    sshServerPort,
                    sshServerValidateHostKeyFingerprint,
                    sshServerHostKeyFingerPrint,
                    tunnelExitTargetNameHost,
                    tunnelExitTargetPort
                );

            reportProgress("SSH tunnel created", 90);
            SshTunnelStatus = SshTunnelProvider.SshTunnelStatus.Connected;
        }
        catch (Exception)
        {
            // Any failure, including the version and token checks, leaves the status Disconnected
            // and rethrows to the caller.
            SshTunnelStatus = SshTunnelProvider.SshTunnelStatus.Disconnected;
            throw;
        }
        finally
        {
            // The SCADA session is closed on success as well; only the SSH tunnel stays open.
            serviceScada.Close();
        }
    }

    public async Task DisconnectAsync()
    {
        // The status is set only after the client has disconnected; if that call throws, the
        // status stays unchanged.
        await sshTunnelClient.DisconnectAsync();
        SshTunnelStatus = SshTunnelProvider.SshTunnelStatus.Disconnected;
    }
}
