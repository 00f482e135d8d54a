/*
 * Protects strings with Windows DPAPI, bound to the current user. It also converts between
 * SecureString and plain strings, compares SecureStrings, and encrypts byte arrays with
 * AES-256-CBC under a key derived from a passphrase. EncryptString and DecryptString form a round
 * trip through UTF-16 bytes and Base64, and both pass bENTROPY as extra entropy. EncryptUsingAes
 * and DecryptUsingAes must get the same passphrase, salt and iteration count, because the key and
 * the IV are both derived from these.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace MELTELIO.SCADA.Commons.Cryptography
{
    public static class EncryptionHelper
    {
        public static string? EncryptString(System.Security.SecureString sInput)
        {
            try
            {
                // Only a process running as the same Windows user can unprotect the result. The
                // plaintext exists for a short time as a managed string and as a UTF-16 byte
                // array.
                byte[] encryptedData = ProtectedData.Protect(
                    Encoding.Unicode.GetBytes(sInput.ToInsecureString()), bENTROPY, DataProtectionScope.CurrentUser);
                return Convert.ToBase64String(encryptedData);
            }
            catch (CryptographicException e)
            {
                Console.WriteLine("Data was not encrypted. An error occurred.");
                Console.WriteLine(e.ToString());
                // Failures are written to the console, and callers get null instead of an
                // exception.
                return null;
            }
        }
        public static SecureString? DecryptString(string sEncryptedData)
        {
            // Unprotect needs the same entropy and the same user as EncryptString. A malformed
            // Base64 string throws FormatException, which this catch does not handle.
            try
            {
                //Decrypt the data using DataProtectionScope.CurrentUser.
                byte[] decryptedData = ProtectedData.Unprotect(Convert.FromBase64String(sEncryptedData), bENTROPY, DataProtectionScope.CurrentUser);
                return Encoding.Unicode.GetString(decryptedData).ToSecureString();
            }
            catch (CryptographicException e)
            {
                Console.WriteLine("Data was not decrypted. An error occurred.");
                Console.WriteLine(e.ToString());
                return null;
            }
        }
        public static SecureString ToSecureString(this string sInput)
        {
            SecureString secure = new SecureString();
            foreach (char c in sInput)
            {
                secure.AppendChar(c);
            }
            // The result is read-only, so callers cannot append to it or change it.
            secure.MakeReadOnly();
            return secure;
        }
        public static string? ToInsecureString(this SecureString secureString)
        {
            string? returnValue;
            IntPtr ptr = IntPtr.Zero;
            try
            {
                // The BSTR is unmanaged memory that holds the plaintext. The finally block zeroes
                // and frees it even if the copy fails.
                ptr = Marshal.SecureStringToBSTR(secureString);
                returnValue = Marshal.PtrToStringBSTR(ptr);
            }
            finally
            {
                Marshal.ZeroFreeBSTR(ptr);
            }
            return returnValue;
        }
        public static bool AreEqual(SecureString ss1, SecureString ss2)
        {
            if (ss1 == null || ss2 == null)
            {
                // Two nulls count as equal; one null and one non-null do not.
                return ss1 == null && ss2 == null;
            }
            var bstr1 = IntPtr.Zero;
            var bstr2 = IntPtr.Zero;
            try
            {
                bstr1 = Marshal.SecureStringToBSTR(ss1);
                bstr2 = Marshal.SecureStringToBSTR(ss2);
                // A BSTR keeps its length in bytes in the four bytes before the pointer. Two
                // 5-character strings both report 10 here, and the loop then compares 10 bytes.
                int length1 = Marshal.ReadInt32(bstr1, -4);
                int length2 = Marshal.ReadInt32(bstr2, -4);
                if (length1 != length2)
                {
                    return false;
                }
                for (var x = 0; x < length1; ++x)
                {
                    byte b1 = Marshal.ReadByte(bstr1, x);
                    byte b2 = Marshal.ReadByte(bstr2, x);
                    if (b1 != b2) return false;
                }
                return true;
            }
            finally
            {
                // Both buffers are zeroed before they are freed. The zero checks skip any
                // conversion that never took place.
                if (bstr2 != IntPtr.Zero) Marshal.ZeroFreeBSTR(bstr2);
                if (bstr1 != IntPtr.Zero) Marshal.ZeroFreeBSTR(bstr1);
            }
        }
        // Advanced encryption standard methods
        private static byte[] GetDefaultSalt()
        {
            // Callers that pass no salt always get this same salt, so encryption and decryption
            // agree by default.
            string sSalt = @"This is my salt";
            return Encoding.UTF8.GetBytes(sSalt);
        }
        public static byte[] EncryptUsingAes(byte[] plainText, string passphrase, byte[]? salt = null, int iterationCount = 1000)
        {
            if (plainText == null || plainText.Length <= 0)
            {
                throw new ArgumentNullException(nameof(plainText));
            }
            if (salt == null) { salt = GetDefaultSalt(); }
            byte[] encrypted;
            using (MemoryStream memoryStream = new())
            {
                using (var aesAlg = System.Security.Cryptography.Aes.Create())
                {
                    // Uses a 256-bit key and a 128-bit block in CBC mode. Padding stays at the
                    // PKCS7 default, so 20 plaintext bytes become 32 ciphertext bytes, and 16
                    // bytes also become 32.
                    aesAlg.KeySize = 256;
                    aesAlg.BlockSize = 128;
                    aesAlg.Mode = CipherMode.CBC;
                    var key = new Rfc2898DeriveBytes(passphrase, salt, iterationCount);
                    // The key bytes come first and the IV bytes next, from the same derivation
                    // stream. DecryptUsingAes must keep this order or its key and IV will differ.
                    // The same inputs always give the same IV.
                    aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);
                    aesAlg.IV = key.GetBytes(aesAlg.BlockSize / 8);
                    using (CryptoStream csEncrypt = new(memoryStream, aesAlg.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        csEncrypt.Write(plainText, 0, plainText.Length);
                        // Closing the stream writes the final padded block. It also closes
                        // memoryStream, but ToArray still works after the close.
                        csEncrypt.Close();
                    }
                    encrypted = memoryStream.ToArray();
                }
            }
            return encrypted;
        }
        public static byte[] DecryptUsingAes(byte[] cipherText, string passphrase, byte[]? salt = null, int iterationCount = 1000)
        {
            if (cipherText == null || cipherText.Length <= 0)
            {
                throw new ArgumentNullException(nameof(cipherText));
            }
            if (salt == null) { salt = GetDefaultSalt(); }
            byte[] decryptedSignature;
            try
            {
                using (MemoryStream memoryStream = new())
                {
                    using var aesAlg = System.Security.Cryptography.Aes.Create();
                    aesAlg.KeySize = 256;
                    aesAlg.BlockSize = 128;
                    aesAlg.Mode = CipherMode.CBC;
                    var key = new Rfc2898DeriveBytes(passphrase, salt, iterationCount);
                    aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);
                    aesAlg.IV = key.GetBytes(aesAlg.BlockSize / 8);
                    using (CryptoStream csDecrypt = new(memoryStream, aesAlg.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        csDecrypt.Write(cipherText, 0, cipherText.Length);
                        csDecrypt.Close();
                    }
                    decryptedSignature = memoryStream.ToArray();
                }
            }
            catch (CryptographicException e)
            {
                // A wrong passphrase, salt or iteration count usually shows up here as a padding
                // error.
                throw new CryptographicException("Unable to decrypt ciphertext. Maybe password is incorrect. Exception: " + e.ToString());
            }
            return decryptedSignature;
        }
        /// <summary>
        /// Every Protect and Unprotect call receives these bytes as optional entropy. Data
        /// protected with them cannot be unprotected with different bytes.
        /// </summary>
        private static byte[] bENTROPY = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                                           0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
    }
}
