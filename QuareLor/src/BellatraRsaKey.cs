using System.Security.Cryptography;
using QuareLor.BellatraInternal;

namespace QuareLor
{
    /// <summary>
    /// Keeps the raw modulus and exponent bytes. Every operation uses the Meldavia padding from
    /// RSAExtensions.
    /// </summary>
    class BellatraRsaKey : IBellatraRsaKey
    {
        #region IBellatraRsaKey メンバ

        public byte[] Modulus { get; set; }

        public byte[] Exponent { get; set; }

        /// <summary>
        /// Only the modulus and exponent produced by BellatraRsaKeyHelper.Export are kept; the other
        /// RSAParameters fields are dropped.
        /// </summary>
        public void Import(RSAParameters assymKey)
        {
            byte[] mod, exp;
            BellatraRsaKeyHelper.Export(assymKey, out mod, out exp);
            this.Modulus = mod;
            this.Exponent = exp;
        }

        public byte[] PublicEncryptMeldaviaPadding(byte[] data)
        {
            return RSAExtensions.PublicEncryption(this.Modulus, data, RSAExtensions.AddMeldaviaPadding);
        }

        /// <summary>
        /// The private operations use Exponent as the private exponent, so a key made by Import has
        /// to carry it there.
        /// </summary>
        public byte[] PrivateEncryptMeldaviaPadding(byte[] data)
        {
            return RSAExtensions.PrivateEncryption(this.Exponent, this.Modulus, data, RSAExtensions.AddMeldaviaPadding);
        }

        public byte[] PublicDecryptMeldaviaPadding(byte[] encdata)
        {
            return RSAExtensions.PublicDecryption(this.Modulus, encdata, RSAExtensions.RemoveMeldaviaPadding);
        }

        public byte[] PrivateDecryptMeldaviaPadding(byte[] encdata)
        {
            return RSAExtensions.PrivateDecryption(this.Exponent, this.Modulus, encdata, RSAExtensions.RemoveMeldaviaPadding);
        }

        #endregion



    }
}
