/*
 * Holds two fixed sets of CA certificates, production and development, each grouped by store name
 * (Root or CertificateAuthority) and then by certificate name. It hands out either set alone or
 * both merged, and can also look up a certificate by thumbprint in the current user's store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
 

namespace MELTELIO.SCADA.Commons.ScadaPki
{
    public class PkiCertificates
    {
        /// <summary>
        /// The certificates are built when the type is first initialized, so a bad entry makes the
        /// first use of any member of this class fail.
        /// </summary>
        private static readonly Dictionary<StoreName, Dictionary<string, X509Certificate2>> _prodCertificates = new Dictionary<StoreName, Dictionary<string, X509Certificate2>>
        {
            {StoreName.Root, new Dictionary<string, X509Certificate2>{
                { "EC2-SCADACA-1", new X509Certificate2(Convert.FromBase64String("PROD_ROOT_CA_CERTIFICATE_BASE64"))},
            }},
            {StoreName.CertificateAuthority, new Dictionary<string, X509Certificate2>{
                { "EC2-CommCA-2", new X509Certificate2(Convert.FromBase64String("PROD_COMM_CA_CERTIFICATE_BASE64")) },
                { "EC2-AuthCA-2", new X509Certificate2(Convert.FromBase64String("PROD_AUTH_CA_CERTIFICATE_BASE64")) },
            }}
        };

        private static readonly Dictionary<StoreName, Dictionary<string, X509Certificate2>> _devCertificates = new Dictionary<StoreName, Dictionary<string, X509Certificate2>>
        {
            {StoreName.Root, new Dictionary<string, X509Certificate2>{
                { "EC2-SCADACA-Dev-1", new X509Certificate2(Convert.FromBase64String("DEV_ROOT_CA_CERTIFICATE_BASE64"))},
            }},
            {StoreName.CertificateAuthority, new Dictionary<string, X509Certificate2>{
                { "EC2-CommCA-Dev-1", new X509Certificate2(Convert.FromBase64String("DEV_COMM_CA_CERTIFICATE_BASE64"))},
                { "EC2-AuthCA-Dev-1", new X509Certificate2(Convert.FromBase64String("DEV_AUTH_CA_CERTIFICATE_BASE64"))},
            }}
        };

        /// <summary>
        /// Looks in the CurrentUser personal ("My") store, which is what this X509Store constructor
        /// opens when only a location is given.
        /// </summary>
        public static X509Certificate2 GetCertificateByThumbprint(string thumbprint)
        {
            var store = new X509Store(StoreLocation.CurrentUser);
            try
            {
                store.Open(OpenFlags.ReadOnly);
                // With validOnly set to true, only certificates whose chain validates are
                // returned, so an expired or untrusted match counts as not found.
                var certificates = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, true);
                if (certificates.Count == 0)
                {
                    throw new CryptographicException("Could not load Server Certificate.");
                }

                // If more than one certificate matches, the first in the collection is returned.
                return certificates[0];
            }
            finally
            {
                // Runs after both the return and the throw, so the store is never left open.
                store.Close();
            }
        }

        public static Dictionary<StoreName, Dictionary<string, X509Certificate2>> GetProdCertificates()
        {
            // Returns the shared static instance, so any change a caller makes is seen by every
            // later caller.
            return _prodCertificates;
        }

        public static Dictionary<StoreName, Dictionary<string, X509Certificate2>> GetDevCertificates()
        {
            return _devCertificates;
        }

        public static Dictionary<StoreName, Dictionary<string, X509Certificate2>> GetAllCertificates()
        {
            // Puts production entries before development ones, groups them by name and keeps the
            // first of each group. If both sets held a certificate named "X", the production one
            // would win. The outer and inner dictionaries are new, but the certificate objects are
            // the same shared instances.
            return new Dictionary<StoreName, Dictionary<string, X509Certificate2>>
            {
                {StoreName.Root, _prodCertificates[StoreName.Root].Concat(_devCertificates[StoreName.Root]).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value)},
                {StoreName.CertificateAuthority, _prodCertificates[StoreName.CertificateAuthority].Concat(_devCertificates[StoreName.CertificateAuthority]).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value)}
            };
        }

        public static Dictionary<StoreName, Dictionary<string, X509Certificate2>> GetDevAndProdCertificates()
        {
            // Builds the same merge as GetAllCertificates, with production entries winning on a
            // name clash.
            return new Dictionary<StoreName, Dictionary<string, X509Certificate2>>
            {
                {StoreName.Root, _prodCertificates[StoreName.Root].Concat(_devCertificates[StoreName.Root]).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value)},
                {StoreName.CertificateAuthority, _prodCertificates[StoreName.CertificateAuthority].Concat(_devCertificates[StoreName.CertificateAuthority]).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value)}
            };
        }
    }
}
