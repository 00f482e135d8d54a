/*
 * Upgrades an existing stream to TLS for one site. It writes the TLSSTART marker, then reads the
 * reply until it equals the acceptance or refusal marker or the stream ends. On acceptance it
 * wraps the stream in an SslStream and authenticates as client against a name built from a prefix
 * and the site id. During the handshake ValidateCertificate checks policy flags, server name, the
 * certificate against a fixed root and the chain's sub CA, and key usages. It records a
 * time-validity failure in CertificateNotTimeValid instead of rejecting. After the handshake
 * CheckTlsStream enforces protocol, cipher algorithm and cipher strength.
 */
namespace MELTELIO.SCADA.RemoteCom.Service
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net.Security;
    using System.Security.Authentication;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading.Tasks;

    using MELTELIO.SCADA.Commons.ScadaPki;

    /// <summary>
    /// Defines the MgmtTls type.
    /// </summary>
    public class MgmtTls
    {
        /// <summary>
        /// The TLS start.
        /// </summary>
        private static readonly byte[] _tlsStart =
            {
               0x54,0x4C,0x53,0x53, 0x54,0x41,0x52,0x54        //TLSSTART
            };

        /// <summary>
        /// The TLS acceptance
        /// </summary>
        private static readonly byte[] _cfmTlsSupported =
            {
               0x54,0x4C,0x53         //TLS
            };

        /// <summary>
        /// The TLS refusal
        /// </summary>
        private static readonly byte[] _cfmTlsNotSupported =
            {
                0x54, 0x4C, 0x53, 0x4E, 0x4F //TLSNO
            };

        /// <summary>
        /// The SSL protocols.
        /// </summary>
        private const SslProtocols SslProtocolsSupported = SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12;

        /// <summary>
        /// The ignore name mismatch.
        /// </summary>
        private readonly bool ignoreNameMismatch;

        /// <summary>
        /// Initializes a new instance of the <see cref="MgmtTls"/> class.
        /// </summary>
        /// <param name="ignoreNameMismatch">The ignore name mismatch.</param>
        public MgmtTls(bool ignoreNameMismatch = false)
        {
            // When true, ValidateCertificate accepts a server certificate whose name does not
            // match the target host.
            this.ignoreNameMismatch = ignoreNameMismatch;
        }

        /// <summary>
        /// Gets the certificate not time valid.
        /// </summary>
        /// <value>
        /// The certificate not time valid.
        /// </value>
        public bool? CertificateNotTimeValid { get; private set; }

        /// <summary>
        /// Enabling TLS.
        /// </summary>
        /// <param name="idSite">The identifier site.</param>
        /// <param name="stream">The stream.</param>
        /// <param name="prefixCommonName">The prefix common name.</param>
        /// <returns>
        /// Returns the TLS stream of type <see cref="SslStream"/>.
        /// </returns>
        /// <exception cref="System.Exception">
        /// The cipher strength is invalid. cipher strength: {sslStream.CipherStrength}
        /// or
        /// The cipher algorithm is invalid. cipher algorithm: {sslStream.CipherAlgorithm}
        /// or
        /// The TLS protocol is invalid. TLS protocol: {sslStream.SslProtocol}
        /// </exception>
        /// <exception cref="IOException">No TLS start. count of received byte {bytesRx.Count}</exception>
        public async Task<SslStream> GetSslStreamAsync(uint idSite, Stream stream, string prefixCommonName)
        {
            SslStream sslStream;

            Logger.Log(TraceLevel.Verbose, $"{idSite} -> start write TLSSTART");
            // Write TLSSTART
            await Task.Run(()=>
            {
                // The TLSSTART marker goes over the plain stream; the peer answers before any
                // handshake bytes are exchanged.
                stream.Write(_tlsStart, 0, _tlsStart.Length);
            });
            Logger.Log(TraceLevel.Verbose, $"{idSite} -> end write TLSSTART end");

            // The reply is collected across reads, so a marker split over two reads, such as "TL"
            // then "S", still matches once it is complete.
            var bytesRx = new System.Collections.Generic.List<byte>();
            var cntBytesRead = 0;
            do
            {
                var block = new byte[8192];
                Logger.Log(TraceLevel.Verbose, $"{idSite} -> start read TLS response");
                cntBytesRead = await Task.Run(() => stream.Read(block, 0, block.Length));
                Logger.Log(TraceLevel.Verbose, $"{idSite} -> end read TLS response, byte count: {cntBytesRead}");
                for (var i = 0; i < cntBytesRead; i++)
                {
                    bytesRx.Add(block[i]);
                }
            }
            // Reading stops on a zero-byte read or when the whole reply equals exactly one marker.
            // A reply with extra bytes never matches, so reads continue until the stream ends.
            while (cntBytesRead != 0
            && !bytesRx.SequenceEqual(_cfmTlsSupported)
            && !bytesRx.SequenceEqual(_cfmTlsNotSupported));

            Logger.Log(TraceLevel.Verbose, $"{idSite} -> TLS response finished");

            // Enabling TLS
            if (bytesRx.SequenceEqual(_cfmTlsSupported))
            {
                // Passing false means disposing the SslStream also closes the underlying stream.
                // ValidateCertificate decides whether the server certificate is accepted.
                sslStream = new SslStream(stream, false, this.ValidateCertificate);
                
                Logger.Log(TraceLevel.Verbose, $"{idSite} -> TLS stream created");

                // The target host is the prefix, an underscore and the site id padded to at least
                // four digits; e.g. "SCADA" and 7 give "SCADA_0007". An empty client certificate
                // collection is passed.
                await Task.Run(()=> sslStream.AuthenticateAsClient($"{prefixCommonName}_{idSite:0000}", new X509CertificateCollection(), SslProtocolsSupported, false));

                Logger.Log(TraceLevel.Verbose, $"{idSite} -> TLS authentication finished");
                // Runs only after authentication, since the protocol and cipher are known only
                // once the handshake has completed.
                CheckTlsStream(sslStream, idSite);

                // ValidateCertificate set this during the handshake. A true value only produces a
                // warning and does not fail the connection, and a null value logs nothing.
                if (this.CertificateNotTimeValid.HasValue)
                {
                    if (this.CertificateNotTimeValid.Value)
                    {
                        Logger.Log(TraceLevel.Warning, $"{idSite} -> The TLS certificate from the server has no valid time");
                    }
                }
            }
            else
            {
                // A refusal, an empty reply or any other bytes all end here; the byte count is 0
                // when the stream closed without answering.
                throw new IOException($"No TLS start. count of received byte {bytesRx.Count}");
            }

            return sslStream;
        }

        /// <summary>
        /// Validates the certificate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="x509Certificate">The certificate.</param>
        /// <param name="x509Chain">The chain.</param>
        /// <param name="sslPolicyErrors">The SSL policy errors.</param>
        /// <returns>
        /// Returns a <see cref="bool"/> value indicating the operation.
        /// </returns>
        /// <exception cref="System.Exception">
        /// The TLS policy is not respected.
        /// </exception>
        /// <exception cref="System.Exception">The remote certificate name is invalid.</exception>
        /// <exception cref="System.Exception">The TLS key usages check has failed.</exception>
        /// <exception cref="System.Exception">No key usages found.</exception>
        private bool ValidateCertificate(object sender, X509Certificate x509Certificate, X509Chain x509Chain, SslPolicyErrors sslPolicyErrors)
        {
            // Every rejection throws with its own message. All paths either set validResult to
            // true or throw, so the method never returns false.
            bool validResult = false;
            // The name mismatch flag is read before it is cleared, so the name rule below can
            // still use it.
            var sslPolicyErrorsRemoteCertificateNameMismatch = sslPolicyErrors.HasFlag(SslPolicyErrors.RemoteCertificateNameMismatch);
            sslPolicyErrors &= ~SslPolicyErrors.RemoteCertificateNameMismatch;
            // With both flags cleared, the None check can fail only on
            // RemoteCertificateNotAvailable. The chain is then checked only through the
            // CustomCertificateValidator call below.
            sslPolicyErrors &= ~SslPolicyErrors.RemoteCertificateChainErrors;

            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                // A name is accepted when mismatches are ignored, when none was reported, or when
                // the subject contains one of the two listed common names.
                if (this.ignoreNameMismatch || sslPolicyErrorsRemoteCertificateNameMismatch == false || x509Certificate.Subject.Contains("CN=ESLD-Server-Rollout") || x509Certificate.Subject.Contains("CN=ESLD Server"))
                {
                    // The trusted root set holds the single thumbprint stored for EC2-SCADACA-1 in
                    // the production thumbprint table.
                    var idTrustedRootCasEC2 = new System.Collections.Generic.HashSet<string>(
                        new[]
                        {Thumbprints.GetCaChainProdThumbPrints()[StoreName.Root]["EC2-SCADACA-1"]
                        });

                    // ChainElements runs from the server certificate to the root, so Count - 2 is
                    // the CA just below the root; e.g. in [server, sub CA, root] it picks index 1.
                    // The chain must therefore hold at least two elements.
                    var trustedRootCasEC2 = new X509Certificate2Collection(
                        new[]
                        {
                            PkiCertificates.GetProdCertificates()[StoreName.Root]["EC2-SCADACA-1"]
                       , x509Chain.ChainElements[x509Chain.ChainElements.Count - 2].Certificate // second last in the chain must be the SCADA sub CA
                        });

                    var customCertificateValidator = new CustomCertificateValidator(idTrustedRootCasEC2, trustedRootCasEC2);

                    // A CertificateNotTimeValidException only records true, and checking goes on
                    // to the key usages. Any other exception from Validate propagates out of this
                    // callback.
                    try
                    {
                        customCertificateValidator.Validate(new X509Certificate2(x509Certificate)); 
                        this.CertificateNotTimeValid = false;
                    }
                    catch(CertificateNotTimeValidException)
                    {
                        this.CertificateNotTimeValid = true;
                    }

                    // Check X509KeyUsageExtension
                    if (new X509Certificate2(x509Certificate).Extensions["2.5.29.15"] is X509KeyUsageExtension keyUsage)
                    {
                        if (keyUsage.KeyUsages == (X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment | X509KeyUsageFlags.NonRepudiation))
                        {
                            validResult = true;
                        }
                        else
                        {
                            throw new Exception("The TLS key usages check has failed.");
                        }
                    }
                    else
                    {
                        throw new Exception("No key usages found.");
                    }
                }
                else
                {
                    throw new Exception("The remote certificate name is invalid.");
                }
            }
            else
            {
                throw new Exception("The TLS policy is not respected.");
            }

            return validResult;

        }

        /// <summary>
        /// Checks the TLS stream.
        /// </summary>
        /// <param name="sslStream">The SSL stream.</param>
        /// <param name="idSite">The identifier site.</param>
        /// <exception cref="System.Exception">
        /// The cipher strength is invalid. cipher strength: {sslStream.CipherStrength}
        /// or
        /// The cipher algorithm is invalid. cipher algorithm: {sslStream.CipherAlgorithm}
        /// or
        /// The TLS protocol is invalid. TLS protocol: {sslStream.SslProtocol}
        /// </exception>
        private void CheckTlsStream(SslStream sslStream, uint idSite)
        {
            // The negotiated protocol must be one of Tls, Tls11 or Tls12 in the mask; e.g. Tls13
            // is rejected.
            if (SslProtocolsSupported.HasFlag(sslStream.SslProtocol))
            {
                // Only AES variants pass; any other cipher algorithm throws.
                if (sslStream.CipherAlgorithm == CipherAlgorithmType.Aes128
                    || sslStream.CipherAlgorithm == CipherAlgorithmType.Aes
                    || sslStream.CipherAlgorithm == CipherAlgorithmType.Aes192
                    || sslStream.CipherAlgorithm == CipherAlgorithmType.Aes256)
                {
                    if (sslStream.CipherStrength >= 128)
                    {
                        // A key exchange strength below 128 only logs a warning, while a cipher
                        // strength below 128 bits throws.
                        if (sslStream.KeyExchangeStrength < 128)
                        {
                            Logger.Log(TraceLevel.Warning, $"{idSite} -> The key exchange strength is invalid. key exchange strength: {sslStream.KeyExchangeStrength}");
                        }
                    }
                    else
                    {
                        throw new Exception($"The cipher strength is invalid. cipher strength: {sslStream.CipherStrength}");
                    }
                }
                else
                {
                    throw new Exception($"The cipher algorithm is invalid. cipher algorithm: {sslStream.CipherAlgorithm}");
                }
            }
            else
            {
                throw new Exception($"The TLS protocol is invalid. TLS protocol: {sslStream.SslProtocol}");
            }
        }
    }
}
