/*
 * Performs password-based mutual authentication against the SCADA remote service over one of the
 * configured endpoints and returns the outcome as a ResultAuth. AuthenticateAsync creates a new
 * client proxy and sends the user name and hardlock id in an init call. It derives a salted
 * password response from the returned salts and parameters, binds nonce, certificate name and user
 * name with HMAC-SHA1, encrypts the result with the server certificate's RSA key and sends it in a
 * challenge call. The server's reply is accepted only if its proof HMAC matches one computed
 * locally. Any exception raised along the way is stored in the result instead of being thrown.
 */
using MELTELIO.SCADA.Commons.ClientBase; // Credential, TaskHelper, SessionBase
using MELTELIO.SCADA.Commons.Cryptography; // EncryptionHelper
using MELTELIO.SCADA.ClientEssp.ServiceSiam; // AuthenticateWithPasswd*Parameter
using System;
using System.Linq; // SequenceEqual
using System.Threading.Tasks;
using System.IdentityModel.Selectors; // X509CertificateValidator
using System.Collections.Generic;
using System.Security.Cryptography; // RSA, RNGCryptoServiceProvider, Rfc2898DeriveBytes, HMACSHA1
using System.Security.Cryptography.X509Certificates; // X509Certificate2, X509CertificateLoader, X509NameType
using System.ServiceModel.Description; // ClientCredentials

namespace MELTELIO.SCADA.SIAM.ClientEnduser
{
    public class Session : SessionBase<ProxyScadaRemoteClient, IProxyScadaRemote>
    {
        /// <summary>
        /// Null until a challenge succeeds and the server proof matches. A later failed attempt
        /// does not clear it, so it keeps the value of the last verified login on this session.
        /// </summary>
        public bool? IsDosScadaServerPwdHashSet { get; private set; }

        private UInt64 idHardlock;
        private X509CertificateValidator customCertVal;

        /// <summary>
        /// The validator passed here is used twice: once set on the channel and once called
        /// directly on the certificate received in the init reply.
        /// </summary>
        public Session(Credential credential, String cfgNameEndpoint, List<String> endpointAddresses, UInt64 idHardlock,
            X509CertificateValidator customCertVal) : base(credential, cfgNameEndpoint, endpointAddresses)
        {
            this.idHardlock = idHardlock;
            this.customCertVal = customCertVal;
        }

        public override async Task<IResultAuth> AuthenticateAsync(Int32 iIdxEndpoint)
        {
            ResultAuth resultAuth = new ResultAuth();

            try
            {
                // A new proxy replaces Client on every call. CfgNameEndpoint must be the exact
                // name of an EndpointConfiguration member or Enum.Parse throws, and iIdxEndpoint
                // must be a valid index into EndpointAddresses; either failure ends up in
                // resultAuth.Exception.
                Client = new ProxyScadaRemoteClient(Enum.Parse<ProxyScadaRemoteClient.EndpointConfiguration>(CfgNameEndpoint), EndpointAddresses[iIdxEndpoint]);

                // customize certificate validation
                ClientCredentials clientCredentials = (ClientCredentials)Client.ChannelFactory.Endpoint.EndpointBehaviors[typeof(ClientCredentials)];
                // Custom mode makes the channel hand server certificate checks to customCertVal
                // instead of the built-in chain validation.
                clientCredentials.ServiceCertificate.Authentication.CertificateValidationMode = System.ServiceModel.Security.X509CertificateValidationMode.Custom;
                clientCredentials.ServiceCertificate.Authentication.CustomCertificateValidator = customCertVal;

                // Disable Certificate Revocation because (still) no CRL/OCSP-capable PKI
                clientCredentials.ServiceCertificate.Authentication.RevocationMode = System.Security.Cryptography.X509Certificates.X509RevocationMode.NoCheck;

                // begin authentication with password
                AuthenticateWithPasswdInitParameter inParam = new AuthenticateWithPasswdInitParameter();
                inParam.UserName = Credential.UserName;
                inParam.HardLockId = idHardlock;

                // The init reply supplies the status, the server certificates, the server salt and
                // nonce, and the sizes and iteration count used in every derivation below.
                MELTELIO.SCADA.ClientEssp.ServiceSiam.AuthenticateWithPasswdInitResult resultInit = await Client.AuthenticateWithPasswdInitAsync(inParam);
                // The status is stored before it is tested, so a refused init is reported through
                // the result with no exception and no challenge call.
                resultAuth.AuthStatusPasswdAuthInit = resultInit.AuthStatus;

                // compute challenge
                if (resultAuth.AuthStatusPasswdAuthInit == MELTELIO.SCADA.ClientEssp.ServiceSiam.AuthStatus.NoError)
                {
                    // Only the first certificate is used below, yet fewer than two makes the
                    // attempt fail with an exception that the catch stores.
                    if (resultInit.Certificates.Count < 2)
                    {
                        throw new Exception("Authentication certificates missing");
                    }

                    X509Certificate2 certificate = X509CertificateLoader.LoadCertificate(resultInit.Certificates[0].RawData);

                    // validate certificate (again manually because of bug of WPF and custom validation mode don't get called)
                    customCertVal.Validate(certificate);
                    // Simple name of the certificate subject (forIssuer is false), held in
                    // issuerName and bound into both HMAC messages below.
                    String issuerName = certificate.GetNameInfo(X509NameType.SimpleName, false);

                    // create a salt for the given password
                    byte[] saltClientPasswd = new byte[resultInit.AuthProperties.SaltSize];
                    using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
                    {
                        // A fresh random client salt on each attempt makes challengePassword
                        // differ on every login, even for the same password.
                        rng.GetBytes(saltClientPasswd);
                    }

                    // get password hash
                    byte[] passwordHash = null;
                    // First PBKDF2 stage: the plain-text password, the server salt and the given
                    // iteration count give passwordHash of PasswdHashSize bytes, which later keys
                    // the client HMAC.
                    using (Rfc2898DeriveBytes cryptoPasswd = new Rfc2898DeriveBytes(EncryptionHelper.ToInsecureString(Credential.Password), resultInit.SaltAuthenticator, resultInit.AuthProperties.Pbkdf2IterationCount))
                    {
                        passwordHash = cryptoPasswd.GetBytes(resultInit.AuthProperties.PasswdHashSize);
                    }

                    // get password response
                    byte[] challengePassword;
                    // Second stage: passwordHash is stretched again with the client salt, so the
                    // value sent never equals passwordHash itself. challengePassword also keys the
                    // server proof check.
                    using (Rfc2898DeriveBytes pbkdf2PasswdResp = new Rfc2898DeriveBytes(passwordHash, saltClientPasswd, resultInit.AuthProperties.Pbkdf2IterationCount))
                    {
                        challengePassword = pbkdf2PasswdResp.GetBytes(resultInit.AuthProperties.PasswdHashSize);
                    }

                    // create challenge
                    byte[] challengeUnmasked = new byte[resultInit.AuthProperties.PasswdHashSize + resultInit.AuthProperties.NonceSize + Credential.UserName.Length + issuerName.Length];
                    // The layout is Nonce | challengePassword | subject name | user name. For
                    // example, NonceSize 16, PasswdHashSize 20, name "CA1" and user "op" give 41
                    // bytes with parts at offsets 0, 16, 36 and 39. Both names are written as
                    // ASCII, one byte per character, so their string lengths serve as byte counts.
                    int challengeUnmaskedOffset = 0;
                    Buffer.BlockCopy(resultInit.NonceAuthenticator,0, challengeUnmasked, challengeUnmaskedOffset, resultInit.AuthProperties.NonceSize);
                    challengeUnmaskedOffset += resultInit.AuthProperties.NonceSize;
                    Buffer.BlockCopy(challengePassword, 0, challengeUnmasked, challengeUnmaskedOffset, resultInit.AuthProperties.PasswdHashSize);
                    challengeUnmaskedOffset += resultInit.AuthProperties.PasswdHashSize;
                    Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(issuerName), 0, challengeUnmasked, challengeUnmaskedOffset, issuerName.Length);
                    challengeUnmaskedOffset += issuerName.Length;
                    Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(Credential.UserName), 0, challengeUnmasked, challengeUnmaskedOffset, Credential.UserName.Length);

                    // HMAC(H(password), Nonce || PasswordSalted || CA || UserName)
                    byte[] authMacOut = null;

                    using (HMACSHA1 hmac = new HMACSHA1(passwordHash))
                    {
                        // HMAC-SHA1 keyed with passwordHash over that buffer yields 20 bytes,
                        // tying the response to this nonce, certificate name and user.
                        authMacOut = hmac.ComputeHash(challengeUnmasked);
                    }

                    // create challenge
                    byte[] challengeClearText = new byte[resultInit.AuthProperties.PasswdHashSize + resultInit.AuthProperties.SaltSize + resultInit.AuthProperties.HmacSha1Size];
                    // copy PasswordHashSalted (version before)
                    Buffer.BlockCopy(challengePassword, 0, challengeClearText, 0, resultInit.AuthProperties.PasswdHashSize);
                    // copy client salt
                    Buffer.BlockCopy(saltClientPasswd, 0, challengeClearText, resultInit.AuthProperties.PasswdHashSize, resultInit.AuthProperties.SaltSize);
                    // copy HMAC of initial password hash
                    Buffer.BlockCopy(authMacOut, 0, challengeClearText, resultInit.AuthProperties.PasswdHashSize + resultInit.AuthProperties.SaltSize, resultInit.AuthProperties.HmacSha1Size);

                    // encrypt challenge with sever public key (from server certificate
                    byte[] encryptedChallenge = null;
                    // A certificate without an RSA key gives null here, and the exception is caught
                    // below and stored in the result.
                    using (RSA rsa = certificate.GetRSAPublicKey())
                    {
                        // The encrypted cleartext is challengePassword | client salt | HMAC. For
                        // example, PasswdHashSize 20, SaltSize 16 and HmacSha1Size 20 give 56
                        // bytes at offsets 0, 20 and 36. OAEP with SHA-1 padding means the RSA key
                        // size bounds how long this cleartext may be.
                        encryptedChallenge = rsa.Encrypt(challengeClearText, RSAEncryptionPadding.OaepSHA1);
                    }

                    // start challenge authentication
                    AuthenticateWithPasswdChallengeParameter inParamChallenge = new AuthenticateWithPasswdChallengeParameter();
                    inParamChallenge.EncUserCredentials = encryptedChallenge;

                    // On success the server returns a proof keyed with challengePassword, a value
                    // it can only obtain by decrypting the challenge.
                    AuthenticateWithPasswdChallengeResult resultChallenge = await Client.AuthenticateWithPasswdChallengeAsync(inParamChallenge);
                    resultAuth.AuthStatusPasswdAuthChall = resultChallenge.AuthStatus;

                    // check server response
                    if (resultChallenge.AuthStatus == MELTELIO.SCADA.ClientEssp.ServiceSiam.AuthStatus.NoError)
                    {
                        // create server authentication message for verification
                        byte[] challengeUnmaskedResp = new byte[resultInit.AuthProperties.NonceSize + Credential.UserName.Length + issuerName.Length];
                        // The proof message is the client message without challengePassword: Nonce
                        // | subject name | user name, keyed with challengePassword instead of
                        // passwordHash. With the sizes above it is 21 bytes, with parts at offsets
                        // 0, 16 and 19.
                        challengeUnmaskedOffset = 0;
                        Buffer.BlockCopy(resultInit.NonceAuthenticator, 0, challengeUnmaskedResp, challengeUnmaskedOffset, resultInit.AuthProperties.NonceSize);
                        challengeUnmaskedOffset += resultInit.AuthProperties.NonceSize;
                        Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(issuerName), 0, challengeUnmaskedResp, challengeUnmaskedOffset, issuerName.Length);
                        challengeUnmaskedOffset += issuerName.Length;
                        Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(Credential.UserName), 0, challengeUnmaskedResp, challengeUnmaskedOffset, Credential.UserName.Length);

                        // calcuate hmac for verification
                        byte[] authMacOutProof = null;

                        using (HMACSHA1 hmac = new HMACSHA1(challengePassword))
                        {
                            authMacOutProof = hmac.ComputeHash(challengeUnmaskedResp);
                        }

                        // check if hmac is same as transmitted from server
                        if (resultChallenge.AuthenticatorProof != null && resultChallenge.AuthenticatorProof.SequenceEqual(authMacOutProof))
                        {
                            // Expiration, user level and the hash flag are taken only once the
                            // proof matches. A missing or wrong proof throws, so IsAuthenticated
                            // is false even though both statuses are NoError.
                            resultAuth.PasswordExpiration = resultChallenge.PasswordChangeExpired;
                            resultAuth.UserLevel = resultChallenge.ScadaUserlevel;
                            IsDosScadaServerPwdHashSet = resultChallenge.IsDosScadaServerPwdHashSet;
                        }
                        else
                        {
                            throw new Exception("Challenge response invalid");
                        }
                    }
                    // else error
                }
                // else error
            }
            catch (Exception ex)
            {
                // Statuses already stored stay in the result, so GetTxtsError reports the
                // exception message while IsAccessDenied still reflects those statuses.
                resultAuth.Exception = ex;
            }

            return resultAuth;
        }
    }
}
