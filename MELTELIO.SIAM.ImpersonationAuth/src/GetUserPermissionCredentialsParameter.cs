/*
 * Carries the inputs for GetUserPermissionCredentials. SaltSize and NonceSize must equal the
 * lengths of SaltAuthenticator and NonceAuthenticator. PasswdHashSize sets both PBKDF2 output
 * lengths, and Pbkdf2IterationCount is applied to each pass.
 */
using MELTELIO.SCADA.Commons.Enum;
using System.Security;

namespace MELTELIO.SIAM.ImpersonationAuth
{
    public class GetUserPermissionCredentialsParameter
    {
        public int SaltSize;
        public int NonceSize;
        public int HmacSha1Size;
        public int PasswdHashSize;
        public int Pbkdf2IterationCount;
        public string UserName { get; set; }
        public SecureString Password { get; set; }
        public AppSystem ApplicationType { get; set; }
        public string AuthenticatorFriendlyName { get; set; }
        public byte[] SaltAuthenticator { get; set; }
        public byte[] NonceAuthenticator { get; set; }
    }
}
