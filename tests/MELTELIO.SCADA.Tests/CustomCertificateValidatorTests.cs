using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using MELTELIO.SCADA.Commons.ScadaPki;
using Microsoft.IdentityModel.Tokens;
using Xunit;

namespace MELTELIO.SCADA.Tests;

public class CustomCertificateValidatorTests
{
    private static X509Certificate2 TestRoot()
    {
        var request = new CertificateRequest("CN=" + PkiCommonNames.RootCaDev, ECDsa.Create(), HashAlgorithmName.SHA256);
        request.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
        request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign, true));
        request.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(request.PublicKey, false));
        return request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-2), DateTimeOffset.Now.AddDays(2));
    }

    private static X509Certificate2 ServerCertificate(X509Certificate2 root)
    {
        // Both roots carry the same name, so the key identifier tells the chain which one signed.
        var request = new CertificateRequest("CN=scada-server", ECDsa.Create(), HashAlgorithmName.SHA256);
        request.CertificateExtensions.Add(X509AuthorityKeyIdentifierExtension.CreateFromCertificate(root, true, false));
        return request.Create(root, DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1), new byte[] { 1, 2, 3 });
    }

    [Fact]
    public void ChainToPinnedRootIsAcceptedOtherRootRefused()
    {
        var pinned = TestRoot();
        var other = TestRoot();
        // As the TLS check of the connection does: pin the root, add the issuer of the presented chain.
        CustomCertificateValidator Validator(X509Certificate2 issuer) =>
            new CustomCertificateValidator(new HashSet<string> { pinned.Thumbprint }, new X509Certificate2Collection(new[] { pinned, issuer }));

        Validator(pinned).Validate(ServerCertificate(pinned));
        Assert.Contains("Ca-Pinning", Assert.Throws<SecurityTokenValidationException>(() => Validator(other).Validate(ServerCertificate(other))).Message);

        // An extra CA given with a validation is trusted for that validation only.
        var validator = new CustomCertificateValidator(new X509Certificate2Collection());
        validator.Validate(ServerCertificate(other), other);
        Assert.Throws<SecurityTokenValidationException>(() => validator.Validate(ServerCertificate(other)));
    }
}
