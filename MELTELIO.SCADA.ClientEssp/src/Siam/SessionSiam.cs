/*
 * Opens a password-based session with a SCADA remote proxy over net.tcp in two rounds: an init
 * call and a challenge call. AuthenticateAsync builds the client for one configured endpoint and
 * routes service-certificate checks to the injected validator. It then sends the user name and
 * hardlock id. On success it derives two keys with PBKDF2, encrypts a proof with the returned
 * certificate's RSA key and sends it. It then verifies the server's HMAC proof. Statuses and any
 * thrown exception are all reported through the returned ResultAuthSiam rather than escaping.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Selectors;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Security;
using System.Threading.Tasks;
using MELTELIO.SCADA.Commons.Cryptography;
using System.Security.Cryptography.X509Certificates;
using MELTELIO.SCADA.ClientEssp.ServiceSiam;

namespace MELTELIO.SCADA.ClientEssp.Siam
{
    public class SessionSiam : SessionBase<ProxyScadaRemoteClient, IProxyScadaRemote>
    {
        private readonly ulong _idHardlock;
        /// <summary>
        /// Used twice: by the channel for the service certificate, and directly on the certificate
        /// returned by the init call.
        /// </summary>
        private readonly X509CertificateValidator _customCertVal;

        public SessionSiam(
          Credential credential,
          List<string> endpointAddresses,
          ulong idHardlock,
          X509CertificateValidator customCertVal)
          : base(credential, endpointAddresses)
        {
            _idHardlock = idHardlock;
            _customCertVal = customCertVal;
        }

        /// <summary>
        /// idxEndpoint indexes EndpointAddresses; an out-of-range index throws inside the try and
        /// surfaces as Exception. Each call replaces Client.
        /// </summary>
        public override async Task<IResultAuth> AuthenticateAsync(int idxEndpoint)
        {
            var resultAuth = new ResultAuthSiam();
            try
            {
                Client = new ProxyScadaRemoteClient(ProxyScadaRemoteClient.EndpointConfiguration.NetTcpBinding_IProxyScadaRemote, EndpointAddresses[idxEndpoint]);
                var channelFactory = Client.ChannelFactory;
                // The custom validator can only be installed through the ClientCredentials
                // behavior; without it the method stops before any network call.
                if (!channelFactory.Endpoint.EndpointBehaviors.Contains(typeof(ClientCredentials)))
                    throw new NotSupportedException("cant find ClientCredentials in EndpointBehaviors ");
                var clientCredentials = (ClientCredentials)channelFactory.Endpoint.EndpointBehaviors[typeof(ClientCredentials)];
                clientCredentials.ServiceCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.Custom;
                clientCredentials.ServiceCertificate.Authentication.CustomCertificateValidator = _customCertVal;
                clientCredentials.ServiceCertificate.Authentication.RevocationMode = X509RevocationMode.NoCheck;
                var resultInit = await Client.AuthenticateWithPasswdInitAsync(new AuthenticateWithPasswdInitParameter()
                {
                    UserName = Credential.UserName,
                    HardLockId = _idHardlock
                });
                // Stored first so a non-NoError init status is still reported; the challenge round
                // is then skipped and no exception is set.
                resultAuth.AuthStatusPasswdAuthInit = resultInit.AuthStatus;
                if (resultAuth.AuthStatusPasswdAuthInit == AuthStatus.NoError)
                {
                    // At least two certificates are required, but only the first is used.
                    if (resultInit.Certificates.Count() < 2)
                        throw new Exception("Authentication certificates missing");
                    // This certificate supplies the RSA key for the payload and the name bound
                    // into both MACs. It is validated before use, so a rejection lands in
                    // Exception.
                    var certificate = X509CertificateLoader.LoadCertificate(resultInit.Certificates[0].RawData);
                    _customCertVal.Validate(certificate);
                    // forIssuer is false, so this is the certificate's own simple name, held in
                    // issuerName.
                    var issuerName = certificate.GetNameInfo(X509NameType.SimpleName, false);
                    // Fresh random salt of SaltSize bytes, sent inside the payload for the second
                    // derivation.
                    var randBytes = new byte[resultInit.AuthProperties.SaltSize];
                    using (var crypto = new System.Security.Cryptography.RNGCryptoServiceProvider()) crypto.GetBytes(randBytes);
                    byte[] bufferPassword = null;
                    // First PBKDF2 stage: password plus the server's SaltAuthenticator give
                    // bufferPassword, PasswdHashSize bytes, which keys the client MAC.
                    using (var rfc = new System.Security.Cryptography.Rfc2898DeriveBytes(
                      EncryptionHelper.ToInsecureString(Credential.Password),
                      resultInit.SaltAuthenticator,
                      resultInit.AuthProperties.Pbkdf2IterationCount))
                        bufferPassword = rfc.GetBytes(resultInit.AuthProperties.PasswdHashSize);

                    byte[] challengePassword = null;
                    // Second stage re-derives bufferPassword with the client salt and the same
                    // iteration count. The resulting challengePassword goes into the payload and
                    // later keys the proof check.
                    using (var pbkdf2 = new System.Security.Cryptography.Rfc2898DeriveBytes(bufferPassword, randBytes, resultInit.AuthProperties.Pbkdf2IterationCount))
                        challengePassword = pbkdf2.GetBytes(resultInit.AuthProperties.PasswdHashSize);
                    // Layout is nonce | challengePassword | name | user name. String Length is
                    // used as the byte count, matching one byte per char in ASCII. Example: hash
                    // 32, nonce 16, name "srv", user "op" gives 53 bytes at offsets 0, 16, 48, 51.
                    var plain = new byte[resultInit.AuthProperties.PasswdHashSize + resultInit.AuthProperties.NonceSize + Credential.UserName.Length + issuerName.Length];
                    var idx1 = 0;
                    Buffer.BlockCopy(resultInit.NonceAuthenticator, 0, plain, idx1, resultInit.AuthProperties.NonceSize);
                    var idx2 = idx1 + resultInit.AuthProperties.NonceSize;
                    Buffer.BlockCopy(challengePassword, 0, plain, idx2, resultInit.AuthProperties.PasswdHashSize);
                    var idx3 = idx2 + resultInit.AuthProperties.PasswdHashSize;
                    Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(issuerName), 0, plain, idx3, issuerName.Length);
                    var idx4 = idx3 + issuerName.Length;
                    Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(Credential.UserName), 0, plain, idx4, Credential.UserName.Length);
                    byte[] authMacOut = null;
                    // HMAC-SHA1 keyed by bufferPassword binds nonce, name and user name to the
                    // password-derived key.
                    using (var hmac = new System.Security.Cryptography.HMACSHA1(bufferPassword))
                        authMacOut = hmac.ComputeHash(plain);
                    // Layout is challengePassword | random salt | MAC. Example: 32 + 16 + 20 = 68
                    // bytes. An HmacSha1Size above the 20-byte hash length makes BlockCopy throw.
                    var payload = new byte[resultInit.AuthProperties.PasswdHashSize + resultInit.AuthProperties.SaltSize + resultInit.AuthProperties.HmacSha1Size];
                    Buffer.BlockCopy(challengePassword, 0, payload, 0, resultInit.AuthProperties.PasswdHashSize);
                    Buffer.BlockCopy(randBytes, 0, payload, resultInit.AuthProperties.PasswdHashSize, resultInit.AuthProperties.SaltSize);
                    Buffer.BlockCopy(authMacOut, 0, payload, resultInit.AuthProperties.PasswdHashSize + resultInit.AuthProperties.SaltSize, resultInit.AuthProperties.HmacSha1Size);
                    byte[] encryptedChallenge = null;
                    // OAEP-SHA1 padding, so the payload must fit the key's OAEP limit; a
                    // 2048-bit key allows 214 bytes.
                    using (var rsa = certificate.GetRSAPublicKey())
                        encryptedChallenge = rsa.Encrypt(payload, System.Security.Cryptography.RSAEncryptionPadding.OaepSHA1);
                    var resultChallenge = await Client.AuthenticateWithPasswdChallengeAsync(new AuthenticateWithPasswdChallengeParameter()
                    {
                        EncUserCredentials = encryptedChallenge
                    });
                    // Stored before the check so a rejected challenge is reported by status,
                    // without an exception.
                    resultAuth.AuthStatusPasswdAuthChall = resultChallenge.AuthStatus;
                    if (resultChallenge.AuthStatus == AuthStatus.NoError)
                    {
                        // Same as plain but without the challengePassword segment, and keyed by
                        // challengePassword. A matching proof shows the server derived the same
                        // challengePassword.
                        var plain2 = new byte[resultInit.AuthProperties.NonceSize + Credential.UserName.Length + issuerName.Length];
                        idx1 = 0;
                        Buffer.BlockCopy(resultInit.NonceAuthenticator, 0, plain2, idx1, resultInit.AuthProperties.NonceSize);
                        var idx5 = idx1 + resultInit.AuthProperties.NonceSize;
                        Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(issuerName), 0, plain2, idx5, issuerName.Length);
                        var idx6 = idx5 + issuerName.Length;
                        Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(Credential.UserName), 0, plain2, idx6, Credential.UserName.Length);
                        byte[] expectedHmac;
                        using (var hmac = new System.Security.Cryptography.HMACSHA1(challengePassword))
                            expectedHmac = hmac.ComputeHash(plain2);
                        // A null or mismatched proof throws into Exception and leaves
                        // PasswordExpiration, UserLevel and IsDosScadaServerPwdHashSet unchanged.
                        if (resultChallenge.AuthenticatorProof != null && resultChallenge.AuthenticatorProof.SequenceEqual(expectedHmac))
                        {
                            resultAuth.PasswordExpiration = resultChallenge.PasswordChangeExpired;
                            resultAuth.UserLevel = resultChallenge.ScadaUserlevel;
                            // Set on the session rather than the result, so later reads see it.
                            IsDosScadaServerPwdHashSet = resultChallenge.IsDosScadaServerPwdHashSet;
                        }
                        else
                            throw new Exception("Challenge response invalid");
                    }
                }
            }
            catch (Exception ex)
            {
                // Status fields assigned before the throw stay set, so a result can carry both a
                // status and an exception.
                resultAuth.Exception = ex;
            }
            return resultAuth;
        }

        /// <summary>
        /// Null until a proof check succeeds. It is not reset at the start of AuthenticateAsync, so
        /// a later failed call keeps the previous value.
        /// </summary>
        public bool? IsDosScadaServerPwdHashSet { get; private set; }
    }
}
