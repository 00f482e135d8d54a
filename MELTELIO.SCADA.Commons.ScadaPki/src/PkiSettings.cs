/*
 * Builds the PKI settings for one or more environments. For each flag that is set, it reads that
 * CA chain's thumbprints from Thumbprints, turns them into CertificateMetadata entries through
 * GetCertificateMetadata, and pairs the collected list with a URL retrieval timeout. Development
 * also lowers the timeout from 15 seconds to 1.
 */
using System;
using System.Collections.Generic;
using MELTELIO.SCADA.Commons.ScadaPki.Model;

namespace MELTELIO.SCADA.Commons.ScadaPki
{
    public class PkiSettings
    {
        /// <summary>
        /// Stores the list as given, without copying it; the timeout defaults to 15 seconds.
        /// </summary>
        public PkiSettings(PkiEnvironment environment, List<CertificateMetadata> certificates, int urlRetrievalTimeoutSeconds = 15)
        {
            Certificates = certificates;
            Environment = environment;
            UrlRetrievalTimeoutSeconds = urlRetrievalTimeoutSeconds;
        }

        public PkiEnvironment Environment { get; private set; }

        public List<CertificateMetadata> Certificates { get; private set; }

        public int UrlRetrievalTimeoutSeconds { get; private set; }

        /// <summary>
        /// Example: Development | Production2 (6) yields the three dev entries followed by the
        /// three production entries, with a timeout of 1 because the dev branch ran.
        /// </summary>
        public static PkiSettings GetPkiSettings(PkiEnvironment environment)
        {
            var certificates = new List<CertificateMetadata>();
            var timeoutSeconds = 15;
            if (environment.HasFlag(PkiEnvironment.Development))
            {
                certificates.AddRange(
                    GetCertificateMetadata(
                        Thumbprints.GetCaChainThumbPrints(PkiEnvironment.Development),
                        PkiCommonNames.RootCaDev,
                        PkiCommonNames.CommCaDev,
                        PkiCommonNames.AuthCaDev,
                        PkiEnvironment.Development));
                //we want dev to finish quickly - otherwise we have to wait for ocsp
                timeoutSeconds = 1;
            }

            // Checked independently of Development, so a combined value adds both chains to the
            // same list.
            if (environment.HasFlag(PkiEnvironment.Production2))
            {
                certificates.AddRange(GetCertificateMetadata(
                    Thumbprints.GetCaChainProdThumbPrints(),
                    PkiCommonNames.RootCaProd,
                    PkiCommonNames.CommCaProd2,
                    PkiCommonNames.AuthCaProd2,
                    PkiEnvironment.Production2));
            }

            return new PkiSettings(environment, certificates, timeoutSeconds);
        }

        /// <summary>
        /// Collects at most one root, one Comm CA and one Auth CA entry, in that order, from a map
        /// of store name to common name to thumbprint.
        /// </summary>
        private static List<CertificateMetadata> GetCertificateMetadata(
            Dictionary<System.Security.Cryptography.X509Certificates.StoreName, Dictionary<string, string>> thumbprints,
            string rootCaName, string commCaName, string authCaName,
            PkiEnvironment environment)
        {
            var result = new List<CertificateMetadata>(4);


            //add the root cert!
            if (thumbprints != null &&
                thumbprints[System.Security.Cryptography.X509Certificates.StoreName.Root] != null &&
                thumbprints[System.Security.Cryptography.X509Certificates.StoreName.Root].Count == 1)
            {
                // The root is added only when the Root map holds exactly one entry. If rootCaName
                // is not its key, root stays null and the CertificateMetadata constructor throws.
                thumbprints[System.Security.Cryptography.X509Certificates.StoreName.Root]
                    .TryGetValue(rootCaName, out string root);
                //add it to the list
                result.Add(new CertificateMetadata(environment, CaType.RootCa, 
                    System.Security.Cryptography.X509Certificates.StoreName.Root, rootCaName,
                    root));
            }

            // When there is no CertificateAuthority map, only the root entry, if one was added, is
            // returned. Indexing with a store key the outer map lacks throws KeyNotFoundException
            // rather than yielding null.
            if (thumbprints == null || thumbprints[System.Security.Cryptography.X509Certificates.StoreName.CertificateAuthority] == null)
            {
                return result;
            }

            // A null name, or a name missing from the map, skips that CA instead of failing.
            if (commCaName != null && thumbprints[System.Security.Cryptography.X509Certificates.StoreName.CertificateAuthority]
                    .TryGetValue(commCaName, out string commCa))
            {
                result.Add(new CertificateMetadata(environment, CaType.CommCa,
                    System.Security.Cryptography.X509Certificates.StoreName.CertificateAuthority,
                    commCaName, commCa));
            }

            if (authCaName != null && thumbprints[System.Security.Cryptography.X509Certificates.StoreName.CertificateAuthority]
                    .TryGetValue(authCaName, out string authCa))
            {
                result.Add(new CertificateMetadata(environment, CaType.AuthCa,
                    System.Security.Cryptography.X509Certificates.StoreName.CertificateAuthority,
                    authCaName,
                    authCa));
            }

            return result;
        }
    }
}
