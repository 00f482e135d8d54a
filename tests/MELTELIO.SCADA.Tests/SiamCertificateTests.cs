/*
 * Checks that DataContractSerializer reads a password-init authentication reply in the form the
 * service writes it: the status, the salt, and a Certificates list of X509Certificate2 entries in
 * their serializable form. A self-signed RSA certificate, valid from a day ago to a day ahead, is
 * made for the data, and its RawData must come back unchanged.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using MELTELIO.SCADA.ClientEssp.ServiceSiam;
using Xunit;

namespace MELTELIO.SCADA.Tests
{
    public class SiamCertificateTests
    {
        [Fact]
        public void PasswdInitReply_CertificatesRead()
        {
            using var key = RSA.Create(2048);
            using var issued = new CertificateRequest("CN=SiamAuth", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
                .CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
            // A certificate as the service's serializer writes it: its serializable form, one RawData element.
            string cert = "<a:X509Certificate2><RawData i:type=\"b:base64Binary\" xmlns:b=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"\">"
                + Convert.ToBase64String(issued.RawData) + "</RawData></a:X509Certificate2>";
            // The same certificate is listed twice, so a Count of 2 shows that each entry is read.
            // xmlns="" on RawData keeps it out of the reply's default namespace. Byte array
            // members such as SaltAuthenticator are read from base64 text.
            string reply = "<AuthenticateWithPasswdInitResult xmlns=\"http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentication\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">"
                + "<AuthStatus>NoError</AuthStatus>"
                + "<Certificates xmlns:a=\"http://schemas.datacontract.org/2004/07/System.Security.Cryptography.X509Certificates\">" + cert + cert + "</Certificates>"
                + "<NonceAuthenticator>AQID</NonceAuthenticator><SaltAuthenticator>BAU=</SaltAuthenticator></AuthenticateWithPasswdInitResult>";

            var result = (AuthenticateWithPasswdInitResult)new DataContractSerializer(typeof(AuthenticateWithPasswdInitResult))
                .ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(reply)));

            Assert.Equal(AuthStatus.NoError, result.AuthStatus);
            Assert.Equal(2, result.Certificates.Count);
            Assert.Equal(new byte[] { 4, 5 }, result.SaltAuthenticator);
            Assert.Equal(issued.RawData, result.Certificates[0].RawData);
        }
    }
}
