/*
 * Checks the authentication results of the Siam client and the end-user client side by side, along
 * with their error texts, and a SessionSiam login over endpoints where nothing listens. Each
 * theory row holds the init and challenge statuses, the expected authenticated and access-denied
 * flags, and the error texts joined with "|".
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.ServiceModel;
using System.Threading.Tasks;
using MELTELIO.SCADA.ClientEssp;
using MELTELIO.SCADA.ClientEssp.ServiceSiam;
using MELTELIO.SCADA.ClientEssp.Siam;
using MELTELIO.SCADA.Commons.ScadaPki;
using Xunit;
using Enduser = MELTELIO.SCADA.SIAM.ClientEnduser;

namespace MELTELIO.SCADA.Tests;

public class SiamTests
{
    // One row per status family: ok, wrong password, dongle refused, invalid challenge.
    [Theory]
    [InlineData(AuthStatus.NoError, AuthStatus.NoError, true, false, "")]
    [InlineData(AuthStatus.NoError, AuthStatus.AuthenticationFailed, false, true, "The authentication failed.| (AuthenticationFailed)")]
    [InlineData(AuthStatus.HardlockNotFound, null, false, true, "The hardlock is unknown.| (HardlockNotFound)")]
    [InlineData(AuthStatus.NoError, AuthStatus.ChallengeInvalid, false, false, "The challenge is invalid.| (ChallengeInvalid)")]
    public void LoginResult_MapsStatusToAccessAndTexts(AuthStatus init, AuthStatus? chall, bool ok, bool denied, string txts)
    {
        var siam = new ResultAuthSiam { AuthStatusPasswdAuthInit = init, AuthStatusPasswdAuthChall = chall };
        var enduser = new Enduser.ResultAuth { AuthStatusPasswdAuthInit = init, AuthStatusPasswdAuthChall = chall };

        // Both classes must agree on every row. "The authentication failed.|
        // (AuthenticationFailed)" is the two texts "The authentication failed." and "
        // (AuthenticationFailed)". Success gives no texts, so the join is the empty string.
        Assert.Equal((ok, denied, txts), (siam.IsAuthenticated(), siam.IsAccessDenied(), string.Join("|", siam.GetTxtsError())));
        Assert.Equal((ok, denied, txts), (enduser.IsAuthenticated(), enduser.IsAccessDenied(), string.Join("|", enduser.GetTxtsError())));
    }

    [Fact]
    public void TokenTexts_NameTheErrorAndNoneForSuccess()
    {
        Assert.Equal("No permission for the location.", EnumText.GetTxtErrorTokenStatus(TokenStatus.NoPermissionForScadaLoc));
        Assert.Equal("No permission for the location.", Enduser.EnumText.GetTxtErrorTokenStatus(TokenStatus.NoPermissionForScadaLoc));
        // Success has no error text, so the call returns null.
        Assert.Null(EnumText.GetTxtErrorTokenStatus(TokenStatus.NoError));
        Assert.Equal("The validity of the token is invalid.", EnumText.GetTxtErrTokenVal(TokenValError.DurationInvalid));
        Assert.Equal("No authorization for the group.", EnumText.GetTxtCtrlActionGroupStatus(ControlActionGroupStatus.GroupNotGranted));
    }

    [Fact]
    public async Task Authenticate_TriesEveryEndpointAndKeepsTheConnectionError()
    {
        // Two loopback ports that were free a moment ago: nothing listens there.
        int[] ports = Enumerable.Range(0, 2).Select(_ =>
        {
            // Port 0 lets the system choose a free port. Stopping the listener at once leaves that
            // port closed, so connecting to it is refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }).ToArray();
        var password = new SecureString();
        password.AppendChar('x');
        var session = new SessionSiam(new Credential("user", password),
            ports.Select(port => $"net.tcp://127.0.0.1:{port}/siam/2/ProxyScadaRemote/service").ToList(),
            1UL, new CustomCertificateValidator());

        // Neither endpoint answers, so the result is neither authenticated nor denied. It keeps
        // the connection failure, a CommunicationException, and that exception's message is its
        // only error text.
        IResultAuth result = await session.AuthenticateAsync();

        Assert.False(result.IsAuthenticated());
        Assert.False(result.IsAccessDenied());
        Assert.IsAssignableFrom<CommunicationException>(result.Exception);
        Assert.Equal(new List<string> { result.Exception.Message }, result.GetTxtsError());
        // The client is left on the second port, so the login moved on from the first endpoint to
        // the last.
        Assert.Equal(ports[1], session.Client.Endpoint.Address.Uri.Port);
    }
}
