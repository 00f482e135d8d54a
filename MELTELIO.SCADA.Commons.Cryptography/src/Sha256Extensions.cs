/*
 * Computes SHA-256 hashes of strings and file streams and formats them as 64 lowercase hexadecimal
 * characters.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MELTELIO.SCADA.Commons.Cryptography
{
    public static class Sha256Extensions
    {
        private const string HASH_VALUE_FORMAT = "x2";
        /// <summary>
        /// Gets the sha256 hash value of given input value.
        /// </summary>
        /// <param name="inputValue">The value.</param>
        /// <returns>Sha256 hash value of input value.</returns>
        public static string? GetSha256Value(this string inputValue)
        {
            string? sha256Hash = null;
            // Null or empty input returns null instead of a hash.
            if (!string.IsNullOrEmpty(inputValue))
            {
                SHA256Managed sha256 = new();
                // The text is hashed as UTF-8 bytes, so a string with non-ASCII characters gives a
                // different hash than its UTF-16 form would.
                byte[] bytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(inputValue));
                sha256Hash = ConvertToString(bytes);
            }
            return sha256Hash;
        }

        /// <summary>
        /// Gets the sha256 hash value of given file.
        /// </summary>
        /// <param name="inputStream">The file stream.</param>
        /// <returns>Sha256 hash value of file.</returns>
        public static string? GetSha256Value(this FileStream inputStream)
        {
            string? sha256Hash = null;
            if (inputStream != null)
            {
                // Rewinding makes the hash cover the whole file, whatever was read before. The
                // stream must be seekable, and it is left at its end.
                inputStream.Position = 0;
                SHA256Managed sha256 = new();
                byte[] bytes = sha256.ComputeHash(inputStream);
                sha256Hash = ConvertToString(bytes);
            }
            return sha256Hash;
        }

        /// <summary>
        /// Converts the hash bytes to string.
        /// </summary>
        /// <param name="bytes">The hash bytes to convert.</param>
        /// <returns>A string hash value of given hash bytes.</returns>
        private static string? ConvertToString(byte[] bytes)
        {
            StringBuilder sb = new();
            foreach (byte byteItem in bytes)
            {
                // x2 writes each byte as two lowercase hex digits, so 0x0A becomes "0a" and 32
                // bytes become 64 characters.
                sb.Append(byteItem.ToString(HASH_VALUE_FORMAT));
            }
            return sb.ToString();
        }
    }
}
