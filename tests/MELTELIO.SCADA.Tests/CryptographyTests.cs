/*
 * Checks that the AES helper round-trips bytes under one passphrase and throws
 * CryptographicException under another, and that GetSha256Value yields lowercase hex.
 */
using System.Security.Cryptography;
using System.Text;
using MELTELIO.SCADA.Commons.Cryptography;
using Xunit;

namespace MELTELIO.SCADA.Tests;

public class CryptographyTests
{
    [Fact]
    public void AesRoundTripAndWrongPassphraseFails()
    {
        var plain = Encoding.UTF8.GetBytes("key table of location 4711");
        var cipher = EncryptionHelper.EncryptUsingAes(plain, "secret");
        Assert.Equal(plain, EncryptionHelper.DecryptUsingAes(cipher, "secret"));
        Assert.Throws<CryptographicException>(() => EncryptionHelper.DecryptUsingAes(cipher, "wrong"));
    }

    [Fact]
    public void Sha256OfKnownString()
    {
        // The expected value is the SHA-256 digest of "abc" as 64 lowercase hex digits.
        Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", "abc".GetSha256Value());
    }
}
