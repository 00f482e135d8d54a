/*
 * Checks credential building against an independent recomputation and its refusal of mis-sized
 * inputs: Parameter gives an all-zero salt and a 1..n nonce, and the test redoes two PBKDF2-SHA1
 * rounds, then HMAC-SHA1 keyed by the hash.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using MELTELIO.SCADA.Commons.Cryptography;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SIAM.ImpersonationAuth;
using Xunit;

namespace MELTELIO.SCADA.Tests;

public class AuthenticationCredentialsTests
{
    /// <summary>
    /// SaltSize 16 and NonceSize 20 stay fixed, so the lengths passed in decide acceptance.
    /// </summary>
    private static GetUserPermissionCredentialsParameter Parameter(int saltLength, int nonceLength) => new()
    {
        ApplicationType = AppSystem.MasterDataSync, AuthenticatorFriendlyName = "smdb", UserName = "operator",
        Password = "Ab1#cdef".ToSecureString(), SaltAuthenticator = new byte[saltLength], NonceAuthenticator = Enumerable.Range(1, nonceLength).Select(i => (byte)i).ToArray(),
        SaltSize = 16, NonceSize = 20, HmacSha1Size = 20, PasswdHashSize = 20, Pbkdf2IterationCount = 100
    };

    [Fact]
    public void HashAndMacMatchDocumentedSteps()
    {
        var p = Parameter(16, 20);
        var result = AuthenticationCredentials.GetUserPermissionCredentials(p);

        var inner = Rfc2898DeriveBytes.Pbkdf2("Ab1#cdef", p.SaltAuthenticator, 100, HashAlgorithmName.SHA1, 20);
        // The second round needs the salt the call itself returns, so it is read from the result.
        var hashed = Rfc2898DeriveBytes.Pbkdf2(inner, result.UserSalt, 100, HashAlgorithmName.SHA1, 20);
        // The MAC input is the nonce, the ASCII name, one application byte, then the user salt.
        var data = p.NonceAuthenticator.Concat(Encoding.ASCII.GetBytes("smdb")).Append((byte)AppSystem.MasterDataSync).Concat(result.UserSalt).ToArray();
        Assert.Equal(16, result.UserSalt.Length);
        Assert.Equal(hashed, result.HashedPasswd);
        Assert.Equal(HMACSHA1.HashData(hashed, data), result.MessageAuthenticationCode);
    }

    [Fact]
    public void WrongSaltOrNonceLengthIsRefused()
    {
        // The salt is one byte short of 16, and the nonce below one byte over 20.
        Assert.Throws<ArgumentException>(() => AuthenticationCredentials.GetUserPermissionCredentials(Parameter(15, 20)));
        Assert.Throws<ArgumentException>(() => AuthenticationCredentials.GetUserPermissionCredentials(Parameter(16, 21)));
    }
}
