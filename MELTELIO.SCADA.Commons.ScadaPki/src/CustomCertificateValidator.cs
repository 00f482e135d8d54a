/*
 * Validates X.509 certificates by building a chain from the system stores plus an extra
 * collection, then optionally pins the chain's root to a set of thumbprints. Each Validate call
 * builds a fresh X509Chain from GetValidationSettings and runs ChainValidation, which may rebuild
 * that same chain with relaxed flags. It then checks the root with CaPinningValidation. Failures
 * surface as SecurityTokenValidationException, or as CertificateNotTimeValidException when the
 * validity period is what failed. ExtraStore is instance state shared by every call, and the
 * overloads taking an extra CA add it before validating and remove it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.IdentityModel.Tokens;
using System.Security.Cryptography.X509Certificates;
using System.IdentityModel.Selectors;
using System.Text;

namespace MELTELIO.SCADA.Commons.ScadaPki
{
    /// <summary>
    /// Thrown when a chain that failed is accepted once time validity is ignored, so callers can
    /// tell an expired or not-yet-valid certificate apart from other chain errors.
    /// </summary>
    public class CertificateNotTimeValidException : SecurityTokenValidationException
    {
        public CertificateNotTimeValidException() { }
        public CertificateNotTimeValidException(string message) : base(message) { }
        public CertificateNotTimeValidException(string message, Exception inner) : base(message, inner) { }
    }
    public class CustomCertificateValidator : X509CertificateValidator
    {
        /// <summary>
        /// Root thumbprints accepted by CA pinning and by IsKnownRoot; left null by the rootStore
        /// constructor.
        /// </summary>
        public HashSet<string> ThumbprintsTrustedRootCa { get; private set; }
        public int UrlRetrievalTimeoutSeconds { get; private set; }
        public X509Certificate2Collection ExtraStore { get; private set; }
        /// <summary>
        /// When set, ChainValidation checks the end certificate's validity window against this
        /// value instead of the current clock.
        /// </summary>
        public DateTime? VerificationTime { get; private set; }
        /// <summary>
        /// Defaults to true; only the rootStore constructor turns it off.
        /// </summary>
        public bool ValidateCaPinning { get; private set; } = true;

        public CustomCertificateValidator(HashSet<string> thumbprints, X509Certificate2Collection extraStore, int urlRetrievalTimeoutSeconds = 15, DateTime? verificationTime = null)
        {
            // Copied into a case-insensitive set, so lower-case and upper-case hex thumbprints
            // match the same entry.
            ThumbprintsTrustedRootCa = new HashSet<string>(thumbprints, StringComparer.OrdinalIgnoreCase);
            UrlRetrievalTimeoutSeconds = urlRetrievalTimeoutSeconds;
            // A null extra store becomes an empty collection, because GetValidationSettings reads
            // ExtraStore.Count.
            ExtraStore = extraStore ?? new X509Certificate2Collection();
            VerificationTime = verificationTime;
        }

        public CustomCertificateValidator(HashSet<string> thumbprints, int urlRetrievalTimeoutSeconds = 15, DateTime? verificationTime = null)
        {
            ThumbprintsTrustedRootCa = new HashSet<string>(thumbprints, StringComparer.OrdinalIgnoreCase);
            UrlRetrievalTimeoutSeconds = urlRetrievalTimeoutSeconds;
            ExtraStore = new X509Certificate2Collection();
            VerificationTime = verificationTime;
        }

         /// <summary>
        /// This constructor should only be used to validate the services keys, or anything manage by the SCADA PKI
        /// as it will ignore all the CA pinning
        /// </summary>
        /// <param name="rootStore"></param>
        public CustomCertificateValidator(X509Certificate2Collection rootStore)
        {
            // ThumbprintsTrustedRootCa stays null and UrlRetrievalTimeoutSeconds stays 0. An
            // untrusted root is then accepted by IsKnownRoot only when its bytes equal a
            // certificate in this collection.
            ExtraStore = rootStore;
            ValidateCaPinning = false;
        }

        /// <summary>
        /// Default constructor for a client.
        /// Uses pinned root-ca thumbprint with CRLs to ensure real trust chain.
        /// </summary>
        public CustomCertificateValidator()
        {
            // Pins the production root thumbprints from Thumbprints, and ValidateCaPinning keeps
            // its default of true.
            ThumbprintsTrustedRootCa = new HashSet<string>(
                Thumbprints.GetCaChainProdThumbPrints()[StoreName.Root].Values
                , StringComparer.OrdinalIgnoreCase
                );
            UrlRetrievalTimeoutSeconds = 15;
            ExtraStore = new X509Certificate2Collection();
        }

        /// <summary>
        /// See <see cref="Validate"/>.
        /// </summary>
        /// <param name="certificate">Certificate to be validated.</param>
        /// <param name="extraCertificateAuthority">An extra CA certificate to be used in the CA pinning validation.</param>
        /// <returns>Flag if certificate is valid.</returns>
        [Obsolete("IsValid() is deprecated, please use Validate() instead.")]
        public bool IsValid(X509Certificate2 certificate, X509Certificate2 extraCertificateAuthority = null)
        {
            // The CA is added to ExtraStore for this validation only.
            if (extraCertificateAuthority != null)
                ExtraStore.Add(extraCertificateAuthority);

            var settings = GetValidationSettings();
            try
            {
                // Unlike Validate, this skips the version check and the time-range retry, and
                // returns false on a chain or pinning failure. ChainValidation can still throw
                // CertificateNotTimeValidException when VerificationTime is set.
                return ChainValidation(certificate, settings) && (!ValidateCaPinning || CaPinningValidation(settings));
            }
            finally
            {
                if (extraCertificateAuthority != null)
                    ExtraStore.Remove(extraCertificateAuthority);
            }
        }

        public void Validate(X509Certificate2 certificate, X509Certificate2 extraCertificateAuthority)
        {
            // Same as above: the CA is in ExtraStore for this validation only.
            if (extraCertificateAuthority != null)
                ExtraStore.Add(extraCertificateAuthority);
            try
            {
                Validate(certificate);
            }
            finally
            {
                if (extraCertificateAuthority != null)
                    ExtraStore.Remove(extraCertificateAuthority);
            }
        }

        public void Validate(X509Certificate2 certificate, X509KeyUsageFlags keyUsageFlag, X509Certificate2 extraCertificateAuthority = null)
        {
            // Chain and pinning are checked before key usage, so a certificate failing both
            // reports the chain or pinning error.
            if (extraCertificateAuthority != null)
                Validate(certificate, extraCertificateAuthority);
            else
                Validate(certificate);
            if(!KeyUsageValidation(certificate, keyUsageFlag))
            {
                throw new SecurityTokenValidationException("Server certificate is not trusted. KeyUsage mismatch");
            }
        }

        public override void Validate(X509Certificate2 certificate)
        {
            // Certificates below X.509 version 3, which cannot carry extensions such as key usage,
            // are rejected before any chain is built.
            if (certificate.Version < 3)
            {
                throw new SecurityTokenValidationException("Version of certificate not supported");
            }
            var settings = GetValidationSettings();

            if (!ChainValidation(certificate, settings))
            {
                // If the chain failed on its validity period, the same chain is rebuilt with time
                // ignored and without the online revocation retry. Success then means time was the
                // only problem, and that is reported as CertificateNotTimeValidException.
                // Otherwise the general error below lists every chain status.
                if (settings.ChainStatus.Any(x => x.Status == X509ChainStatusFlags.NotTimeValid))
                {
                    settings.ChainPolicy.VerificationFlags |= X509VerificationFlags.IgnoreNotTimeValid;
                    if (ChainValidation(certificate, settings, false))
                    {
                        throw new CertificateNotTimeValidException("Server certificate is out of time range");
                    }
                }
                throw new SecurityTokenValidationException("Server certificate is not valid. Validation status message: " + GetChainStatusInformation(settings.ChainStatus));
            }

            // Pinning runs only after a successful chain, because CaPinningValidation reads the
            // last chain element as the root.
            if (ValidateCaPinning && !CaPinningValidation(settings))
            {
                throw new SecurityTokenValidationException("Server certificate is not trusted. Ca-Pinning mismatch");
            }
        }

        private bool KeyUsageValidation(X509Certificate2 certificate, X509KeyUsageFlags flag)
        {
         
            var keyUsages = certificate.Extensions.OfType<X509KeyUsageExtension>().ToList();
            // Without a key usage extension every flag passes except CrlSign and KeyCertSign, so
            // such a certificate is not accepted as a CA or CRL signer.
            if (!keyUsages.Any())
            return flag != X509KeyUsageFlags.CrlSign && flag != X509KeyUsageFlags.KeyCertSign;
            X509KeyUsageExtension keyUsage = keyUsages[0];

            // Only the first extension is read, and any shared bit passes. For example, asking for
            // DigitalSignature | KeyEncipherment succeeds when the certificate has just
            // DigitalSignature.
            return (keyUsage.KeyUsages & flag) > 0;
        }


        private bool ChainValidation(X509Certificate2 certificate, X509Chain chain, bool validateRevocation = true)
        {
            bool valid;
            // The window check is strict, so a VerificationTime equal to NotBefore or NotAfter
            // throws. The IgnoreNotTimeValid flag covers every chain element, while only the end
            // certificate's dates are compared here.
            if (VerificationTime != null && certificate.NotBefore < VerificationTime && certificate.NotAfter > VerificationTime)
            {
                // If a verification time was considered overwriting the default system time,
                // the time validity should be ignored by the chainValidation to have the verification time considered.
                chain.ChainPolicy.VerificationFlags |= X509VerificationFlags.IgnoreNotTimeValid;
            }
            else if (VerificationTime != null)
                throw new CertificateNotTimeValidException("Server certificate is out of time range");
            
            // The first build uses the offline, end-certificate-only revocation policy set by
            // GetValidationSettings.
            valid = chain.Build(certificate);
            // If the chain built or reports an untrusted root, but revocation could not be checked
            // offline, it is rebuilt with online revocation. RevocationMode then stays Online on
            // this chain for the builds that follow.
            if ((valid || chain.ChainStatus.Any(x => x.Status == X509ChainStatusFlags.UntrustedRoot))
                      && chain.ChainStatus.Any(x => x.Status == X509ChainStatusFlags.OfflineRevocation
                                                      || x.Status == X509ChainStatusFlags.RevocationStatusUnknown)
                      && validateRevocation)
            {
                chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
                valid = chain.Build(certificate);
            }

            // An untrusted root, such as one missing from the machine's root store, is allowed by
            // this flag. It is then accepted only if its simple name is one of the PKI root common
            // names and IsKnownRoot recognises it.
            if (chain.ChainStatus.Any(x => x.Status == X509ChainStatusFlags.UntrustedRoot))
            {
                chain.ChainPolicy.VerificationFlags |= X509VerificationFlags.AllowUnknownCertificateAuthority;
                valid = chain.Build(certificate);
                if (valid)
                {
                    // The last chain element is the root that Build resolved.
                    X509Certificate2 root = chain.ChainElements[chain.ChainElements.Count - 1].Certificate;
                    valid = PkiCommonNames.GetPkiCommonNames()[StoreName.Root].Contains(root.GetNameInfo(X509NameType.SimpleName, false))
                            && IsKnownRoot(root);
                }
            }
            return valid;
        }

        private bool IsKnownRoot(X509Certificate2 root)
        {
            // Matches by thumbprint first, then by exact raw bytes against ExtraStore. The byte
            // match covers the rootStore constructor, where the thumbprint set is null.
            if (ThumbprintsTrustedRootCa != null && ThumbprintsTrustedRootCa.Contains(root.Thumbprint))
                return true;
            return ExtraStore != null
                   && ExtraStore.Cast<X509Certificate2>().Any(c => c.RawData.SequenceEqual(root.RawData));
        }

        private bool CaPinningValidation(X509Chain chain)
        {
            string rootThumbprint = chain.ChainElements[chain.ChainElements.Count - 1].Certificate.Thumbprint;
            // Throws if ThumbprintsTrustedRootCa is null, which is the case after the rootStore
            // constructor; Validate and IsValid avoid this because that constructor turns pinning off.
            return ThumbprintsTrustedRootCa.Contains((rootThumbprint));
        }

        private X509Chain GetValidationSettings()
        {
            var chain = new X509Chain();
            // Revocation starts offline and for the end certificate only, with an unknown end
            // revocation status tolerated; ChainValidation switches to online when offline data is
            // missing.
            chain.ChainPolicy.RevocationMode = X509RevocationMode.Offline;
            chain.ChainPolicy.RevocationFlag = X509RevocationFlag.EndCertificateOnly;
            chain.ChainPolicy.VerificationFlags = X509VerificationFlags.IgnoreEndRevocationUnknown;
            // Seconds become a TimeSpan, so the default of 15 gives 00:00:15.
            chain.ChainPolicy.UrlRetrievalTimeout = new TimeSpan(0, 0, this.UrlRetrievalTimeoutSeconds);

            // Copies ExtraStore into the chain policy, so CAs added by the overloads are available
            // to this build as intermediates or roots.
            if (this.ExtraStore.Count > 0)
                chain.ChainPolicy.ExtraStore.AddRange(this.ExtraStore);
            return chain;
        }

        private static string GetChainStatusInformation(X509ChainStatus[] chainStatus)
        {
            if (chainStatus != null)
            {
                StringBuilder stringBuilder = new StringBuilder(128);
                // Concatenates each status message followed by a space, giving the text appended
                // to the general failure message; a null array yields an empty string.
                for (int index = 0; index < chainStatus.Length; ++index)
                {
                    stringBuilder.Append(chainStatus[index].StatusInformation);
                    stringBuilder.Append(" ");
                }
                return stringBuilder.ToString();
            }
            return string.Empty;
        }
    }
}
