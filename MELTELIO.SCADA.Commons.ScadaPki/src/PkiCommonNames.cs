/*
 * Holds the common names of the SCADA CA certificates and groups the root and intermediate names
 * by the certificate store each one belongs in.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.Commons.ScadaPki
{
    public class PkiCommonNames
    {
        /// <summary>
        /// The Root store gets the production and dev roots, and CertificateAuthority gets the
        /// production and dev Comm and Auth CAs. The legacy root and token-signing names are not in
        /// this map.
        /// </summary>
        private static readonly Dictionary<System.Security.Cryptography.X509Certificates.StoreName, List<string>> _commonNames =
            new Dictionary<System.Security.Cryptography.X509Certificates.StoreName, List<string>>
            {
                {
                    System.Security.Cryptography.X509Certificates.StoreName.Root,
                    new List<string>
                    {
                        RootCaProd, RootCaDev
                    }
                },
                {
                    System.Security.Cryptography.X509Certificates.StoreName.CertificateAuthority,
                    new List<string>
                    {
                        CommCaProd2, CommCaDev, AuthCaProd2, AuthCaDev
                    }
                }
            };

        public const string RootCaProd = "EC2-SCADACA-1";
        public const string RootCaDev = "EC2-SCADACA-Dev-1";
        public const string RootCaLegacy = "MELTELIO SCADA CA";
        public const string CommCaProd2 = "EC2-CommCA-2";
        public const string CommCaDev = "EC2-CommCA-Dev-1";
        public const string AuthCaProd2 = "EC2-AuthCA-2";
        public const string AuthCaDev = "EC2-AuthCA-Dev-1";
        public const string SiamTokensign = "IdentityProvider-TokenSign-1";

        /// <summary>
        /// Returns the shared static dictionary itself rather than a copy, so any change a caller
        /// makes to it is seen by every later caller.
        /// </summary>
        public static Dictionary<System.Security.Cryptography.X509Certificates.StoreName, List<string>> GetPkiCommonNames()
        {
            return _commonNames;
        }
    }

}
