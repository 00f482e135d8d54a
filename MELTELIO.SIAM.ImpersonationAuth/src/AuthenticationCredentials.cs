/*
 * Builds the credential record a user presents to an authenticator. Inputs are checked first. Then
 * a fresh random user salt is drawn, and the password is hashed with two chained PBKDF2 passes.
 * Last, an HMAC-SHA1 keyed by that hash is computed over the authenticator's nonce and name, the
 * application type and the user salt. The steps must run in that order, because the hash needs the
 * salt and the MAC needs both.
 */
using MELTELIO.SCADA.Commons.Cryptography;
using MELTELIO.SCADA.Commons.Enum;
using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace MELTELIO.SIAM.ImpersonationAuth
{
    public static class AuthenticationCredentials
    {
        public static GetUserPermissionCredentialsResult GetUserPermissionCredentials(GetUserPermissionCredentialsParameter parameter)
        {
            // Every reference input is checked before any Length is read, so the size check below
            // cannot dereference null.
            if (parameter == null || parameter.AuthenticatorFriendlyName == null || parameter.NonceAuthenticator == null || parameter.SaltAuthenticator == null || parameter.Password == null || parameter.UserName == null)
            {
                throw new ArgumentNullException("parameter");
            }

            // Each array must match its declared size exactly; for example, SaltSize 16 with a
            // 20-byte authenticator salt is rejected.
            if ((parameter.SaltAuthenticator.Length != parameter.SaltSize) || (parameter.NonceAuthenticator.Length != parameter.NonceSize))
            {
                throw new ArgumentException("Salt or Nonce from Authenticator has an invalid length");
            }

            GetUserPermissionCredentialsResult result = new GetUserPermissionCredentialsResult()
            {
                UserName = parameter.UserName,
                UserSalt = GetSaltUser(parameter.SaltSize),
                ApplicationType = parameter.ApplicationType
            };

            result.HashedPasswd = GetHashedPasswd(parameter.SaltAuthenticator, result.UserSalt, parameter.Password, parameter.PasswdHashSize, parameter.Pbkdf2IterationCount);
            // The MAC is keyed with the hash set on the previous line, so the two assignments
            // cannot be swapped.
            result.MessageAuthenticationCode = GetMessageAuthenticationCode(result.HashedPasswd, parameter.NonceAuthenticator, parameter.AuthenticatorFriendlyName, result.UserSalt, parameter.ApplicationType);

            return result;
        }

        private static byte[] GetSaltUser(int saltSize)
        {
            byte[] saltUser = new byte[saltSize];

            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(saltUser);
            }

            return saltUser;
        }

        private static byte[] GetHashedPasswd(byte[] saltAuthenticator, byte[] saltUser, SecureString passwd, int passwdHashSize, int pbkdf2IterationCount)
        {
            // The inner pass turns the plaintext password and the authenticator salt into
            // passwdHashSize bytes. Those bytes become the password for the outer pass with the
            // user salt, at the same iteration count, so the result depends on both salts.
            return new Rfc2898DeriveBytes(
                new Rfc2898DeriveBytes(
                    EncryptionHelper.ToInsecureString(passwd), saltAuthenticator, pbkdf2IterationCount)
                    .GetBytes(passwdHashSize),
                    saltUser, pbkdf2IterationCount)
                .GetBytes(passwdHashSize);
        }

        private static byte[] GetMessageAuthenticationCode(byte[] hashedPasswd, byte[] nonceAuthenticator, string authenticatorFriendlyName, byte[] saltUser, AppSystem appType)
        {
            List<byte> data = new List<byte>();

            // Field order sets the MAC input: nonce, name bytes, one application-type byte, then
            // user salt; reordering changes the MAC.
            data.AddRange(nonceAuthenticator);
            // Encoding.ASCII replaces non-ASCII characters with '?', so such names can yield
            // identical bytes.
            data.AddRange(Encoding.ASCII.GetBytes(authenticatorFriendlyName));
            // Only the low byte of the enum value enters the MAC.
            data.Add((byte)appType);
            data.AddRange(saltUser);

            HMACSHA1 hmac = new HMACSHA1(hashedPasswd);
            return hmac.ComputeHash(data.ToArray());
        }
    }
}
