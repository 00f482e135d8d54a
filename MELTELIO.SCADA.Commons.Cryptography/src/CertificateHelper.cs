/*
 * Loads certificates from a Windows certificate store and uses their RSA keys to encrypt or
 * decrypt a single block of data. The result of LoadCertificate goes to EncryptPayloadRSA, which
 * uses the public key, or to DecryptPayloadRSA, which uses the private key. Both use PKCS#1 v1.5
 * padding, so data encrypted by one can be decrypted by the other with the matching key pair.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace MELTELIO.SCADA.Commons.Cryptography
{
    public static class CertificateHelper
    {
        public static X509Certificate2? LoadCertificate(string thumbprint, StoreLocation location = StoreLocation.CurrentUser)
        {
            X509Store store = new(location);
            try
            {
                store.Open(OpenFlags.ReadOnly);
                // Keeps certificates that are valid at the current local time, then narrows them
                // by thumbprint. Passing false skips chain validation, so a certificate that is
                // untrusted but still in date can match.
                var certCollection = store.Certificates.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
                // Find unexpired certificates.
                certCollection = certCollection.Find(X509FindType.FindByThumbprint, thumbprint, false);
                if (certCollection.Count == 0)
                {
                    return null; //cant find certificate
                }
                // Only the first match is returned. The finally block closes the store on this
                // path and on the null return above.
                return certCollection[0];
            }
            catch (Exception ex)
            {
                // Any failure, including failing to open the store, is rethrown as a
                // CryptographicException that keeps only the inner message.
                throw new CryptographicException("Can't load certificate: " + ex.Message);
            }
            finally
            {
                store.Close();
            }
        }
        public static byte[] DecryptPayloadRSA(X509Certificate2 certificate, byte[] payload)
        {
            if (certificate != null && certificate.HasPrivateKey)
            {
                if (payload != null && payload.Length > 0)
                {
                    // The cast throws InvalidCastException if the private key is not an
                    // RSACryptoServiceProvider.
                    RSACryptoServiceProvider csp = (RSACryptoServiceProvider)certificate.PrivateKey;
                    // RSA ciphertext is at most the modulus size in bytes, so a 2048-bit key gives
                    // 256.
                    var keySize = (csp.KeySize / 8);
                    if (payload.Length <= keySize)
                    {
                        byte[]? decrypted = null;
                        try
                        {
                            // false selects PKCS#1 v1.5 padding rather than OAEP, which matches
                            // EncryptPayloadRSA.
                            decrypted = csp.Decrypt(payload, false);
                        }
                        catch (CryptographicException c)
                        {
                            throw new CryptographicException("Decryption Error: " + c.Message);
                        }
                        return decrypted;
                    }
                    else { throw new CryptographicException("Encryption error: Payload length is not allowed to be longer than: " + keySize); }
                }
                else { throw new ArgumentNullException(nameof(payload), "NULL or empty payload"); }
            }
            else { throw new CryptographicException("Decryption error: Invalid certificate."); }
        }
        public static byte[] EncryptPayloadRSA(X509Certificate2 certificate, byte[] payload)
        {
            if (certificate != null)
            {
                if (payload != null && payload.Length > 0)
                {
                    RSACryptoServiceProvider csp = (RSACryptoServiceProvider)certificate.PublicKey.Key;
                    // PKCS#1 v1.5 padding uses 11 bytes of each block, so a 2048-bit key accepts
                    // at most 256 - 11 = 245 plaintext bytes.
                    var keySize = ((csp.KeySize / 8) - 11);
                    if (payload.Length <= keySize)
                    {
                        byte[]? encrypted = null;
                        try
                        {
                            encrypted = csp.Encrypt(payload, false);
                        }
                        catch (CryptographicException c)
                        {
                            throw new CryptographicException("Encryption error: " + c.Message);
                        }
                        return encrypted;
                    }
                    else { throw new CryptographicException("Encryption error: Payload length is not allowed to be longer than: " + keySize); }
                }
                else { throw new ArgumentNullException(nameof(payload), "NULL or empty payload"); }
            }
            else { throw new CryptographicException("Encryption error: Invalid certificate."); }
        }
    }
}
