/*
 * Keeps fixed thumbprint tables for the production and dev CA chains and for the token-signing
 * certificate, each shaped as store name to common name to thumbprint. PkiSettings reads the CA
 * chain tables through GetCaChainThumbPrints and GetCaChainProdThumbPrints. Lookups by environment
 * accept only a single flag, and a separate method merges both chains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTELIO.SCADA.Commons.ScadaPki.Model;

namespace MELTELIO.SCADA.Commons.ScadaPki
{
    /// <summary>
    /// This class contains all thumbprints of the directly involved meltelio cas in the production and dev environment
    /// </summary>
    public class Thumbprints
    {
        /// <summary>
        /// Production chain: one root in the Root store, plus the Comm and Auth CAs in the
        /// CertificateAuthority store, keyed by the names in PkiCommonNames.
        /// </summary>
        private static readonly Dictionary<System.Security.Cryptography.X509Certificates.StoreName, Dictionary<string,string>> _caChainProdThumbprints =
            new Dictionary<System.Security.Cryptography.X509Certificates.StoreName, Dictionary<string, string>>
            {
                {
                    System.Security.Cryptography.X509Certificates.StoreName.Root,
                    new Dictionary<string,string>
                    {
                        {PkiCommonNames.RootCaProd, "434d6fc3f9c1f48068b2a1069d8538b84d3b9c6a"}
                    }
                },
                {
                    System.Security.Cryptography.X509Certificates.StoreName.CertificateAuthority,
                    new Dictionary<string, string>
                    {
                        {PkiCommonNames.CommCaProd2, "ef9e0fe22aff2d2616a485f9fff1880232ab3d42"},
                        {PkiCommonNames.AuthCaProd2, "a48511ae7482a337156f2568822c39b005dd2503"}
                    }
                }
            };

        /// <summary>
        /// Dev chain with the same shape as the production table, keyed by the dev names.
        /// </summary>
        private static readonly Dictionary<System.Security.Cryptography.X509Certificates.StoreName, Dictionary<string,string>> _caChainDevThumbprints = 
            new Dictionary<System.Security.Cryptography.X509Certificates.StoreName, Dictionary<string, string>>
            {
                {
                    System.Security.Cryptography.X509Certificates.StoreName.Root,
                    new Dictionary<string,string>
                    {
                        {PkiCommonNames.RootCaDev, "8ecc633b4450a47a0d951e8c59ddce7f15ab2121"}
                    }
                },
                {
                    System.Security.Cryptography.X509Certificates.StoreName.CertificateAuthority,
                    new Dictionary<string, string>
                    {
                        {PkiCommonNames.CommCaDev, "1793b15379d34708e9d0ef904a8d98cc46764e75"},
                        {PkiCommonNames.AuthCaDev, "bf75d8c3b14f81f970fb0fc3f497dd29bcb257f9"}
                    }
                }
            };
        
        /// <summary>
        /// Token-signing entries sit under the My store rather than Root or CertificateAuthority,
        /// and the CA chain methods here do not include them.
        /// </summary>
        private static readonly Dictionary<System.Security.Cryptography.X509Certificates.StoreName, Dictionary<string, string>> _siamTokenSignCaChainProdThumbprint =
            new Dictionary<System.Security.Cryptography.X509Certificates.StoreName, Dictionary<string, string>>
            {
                {
                    System.Security.Cryptography.X509Certificates.StoreName.My,
                    new Dictionary<string, string>
                    {
                        { PkiCommonNames.SiamTokensign, "706eb19284b583a63cf29f96f57f5b07e19f7cdc" }
                    }
                }
            };
        
        private static readonly Dictionary<System.Security.Cryptography.X509Certificates.StoreName, Dictionary<string, string>> _siamTokenSignCaChainDevThumbprint =
            new Dictionary<System.Security.Cryptography.X509Certificates.StoreName, Dictionary<string, string>>
            {
                {
                    System.Security.Cryptography.X509Certificates.StoreName.My,
                    new Dictionary<string, string>
                    {
                        { PkiCommonNames.SiamTokensign, "d94a80a671d8e231ea8c7df0c90a2ccc9231d319" }
                    }
                }
            };

        /// <summary>
        /// Returns the shared token-signing table for one environment, without copying it.
        /// </summary>
        public static Dictionary<System.Security.Cryptography.X509Certificates.StoreName, Dictionary<string, string>> GetSiamTokenSignThumbPrint(
            PkiEnvironment pkiEnvironment)
        {
            // Only a single flag matches a case; a combined value such as 6 falls to default and
            // throws ArgumentOutOfRangeException.
            switch (pkiEnvironment)
            {
                case PkiEnvironment.Development:
                    return _siamTokenSignCaChainDevThumbprint;
                case PkiEnvironment.Production2:
                    return _siamTokenSignCaChainProdThumbprint;
                default:
                    throw new ArgumentOutOfRangeException(nameof(pkiEnvironment), pkiEnvironment, null);
            }
        }
        
        /// <summary>
        /// Builds a new outer dictionary, but both inner dictionaries are the same instances as in
        /// the production table, so editing them changes the shared data.
        /// </summary>
        public static Dictionary<System.Security.Cryptography.X509Certificates.StoreName, Dictionary<string, string>> GetCaChainProdThumbPrints()
        {
            return new Dictionary<System.Security.Cryptography.X509Certificates.StoreName, Dictionary<string, string>>
            {
                { System.Security.Cryptography.X509Certificates.StoreName.Root, _caChainProdThumbprints[System.Security.Cryptography.X509Certificates.StoreName.Root] },
                { System.Security.Cryptography.X509Certificates.StoreName.CertificateAuthority, _caChainProdThumbprints[System.Security.Cryptography.X509Certificates.StoreName.CertificateAuthority] }
            };
        }

        /// <summary>
        /// Returns the shared chain table for exactly one environment, as
        /// GetSiamTokenSignThumbPrint does. A caller holding a combined flag must query each flag
        /// separately, as PkiSettings does.
        /// </summary>
        public static Dictionary<System.Security.Cryptography.X509Certificates.StoreName, Dictionary<string, string>> GetCaChainThumbPrints(
            PkiEnvironment pkiEnvironment)
        {
            switch (pkiEnvironment)
            {
                case PkiEnvironment.Development:
                    return _caChainDevThumbprints;
                case PkiEnvironment.Production2:
                    return _caChainProdThumbprints;
                default:
                    throw new ArgumentOutOfRangeException(nameof(pkiEnvironment), pkiEnvironment, null);
            }
        }

        /// <summary>
        /// Merges the production and dev chains into new inner dictionaries, one per store. Its
        /// Root map ends up with two entries, so GetCertificateMetadata would add no root entry
        /// from it.
        /// </summary>
        public static Dictionary<System.Security.Cryptography.X509Certificates.StoreName, Dictionary<string, string>>
            GetCaChainProdAndDevThumbPrints()
        {
            // Each store's entries are concatenated with production first, grouped by common name,
            // and reduced to the first value, so a name present in both tables keeps its
            // production thumbprint. The dev root table is concatenated twice, and grouping
            // collapses the repeat, leaving one production and one dev root.
            return new Dictionary<System.Security.Cryptography.X509Certificates.StoreName, Dictionary<string, string>>
            {
                {
                    System.Security.Cryptography.X509Certificates.StoreName.Root,
                    _caChainProdThumbprints[System.Security.Cryptography.X509Certificates.StoreName.Root].Concat(
                        _caChainDevThumbprints[System.Security.Cryptography.X509Certificates.StoreName.Root].Concat(
                            _caChainDevThumbprints[System.Security.Cryptography.X509Certificates.StoreName.Root])).GroupBy(d => d.Key).ToDictionary(d => d.Key, d=>d.First().Value)
                },
                {
                    System.Security.Cryptography.X509Certificates.StoreName.CertificateAuthority,
                    _caChainProdThumbprints[System.Security.Cryptography
                            .X509Certificates.StoreName.CertificateAuthority]
                        .Concat(_caChainDevThumbprints[System.Security.Cryptography.X509Certificates.StoreName
                            .CertificateAuthority]).GroupBy(d => d.Key).ToDictionary(d => d.Key, d=>d.First().Value)
                }
            };
        }
    }
}
