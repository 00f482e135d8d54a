using System;
using System.Numerics;
using System.Security.Cryptography;

namespace QuareLor.BellatraInternal
{
    /// <summary>
    /// Takes modulus and exponent out of .NET RSA parameters. The private exponent goes into the
    /// exponent where the parameters hold one, as the private operations of BellatraRsaKey expect.
    /// </summary>
    internal static class BellatraRsaKeyHelper
    {
        internal static void Export(RSAParameters assymKey, out byte[] modulus, out byte[] exponent)
        {
            modulus = assymKey.Modulus;
            exponent = assymKey.D ?? assymKey.Exponent;
        }
    }

    /// <summary>
    /// Raw RSA (modular exponentiation, big-endian numbers) with the block padding of the box.
    /// The public exponent is fixed, so public operations take the modulus only.
    /// </summary>
    internal static class RSAExtensions
    {
        private static readonly BigInteger PublicExponent = 65537;

        internal static byte[] PublicEncryption(byte[] modulus, byte[] data, Func<byte[], int, byte[]> pad)
        {
            return Transform(PublicExponent, modulus, pad(data, modulus.Length));
        }

        internal static byte[] PrivateEncryption(byte[] privateExponent, byte[] modulus, byte[] data, Func<byte[], int, byte[]> pad)
        {
            return Transform(ToInt(privateExponent), modulus, pad(data, modulus.Length));
        }

        internal static byte[] PublicDecryption(byte[] modulus, byte[] encdata, Func<byte[], int, byte[]> unpad)
        {
            return unpad(Transform(PublicExponent, modulus, encdata), modulus.Length);
        }

        internal static byte[] PrivateDecryption(byte[] privateExponent, byte[] modulus, byte[] encdata, Func<byte[], int, byte[]> unpad)
        {
            return unpad(Transform(ToInt(privateExponent), modulus, encdata), modulus.Length);
        }

        /// <summary>
        /// Block of the key length: 00 02, non-zero random filler, 00, data. Data longer than the
        /// key length less 11 bytes does not fit.
        /// </summary>
        internal static byte[] AddMeldaviaPadding(byte[] data, int keyLength)
        {
            if (data.Length > keyLength - 11)
                throw new BellatraException("Data too long for the RSA key");
            var block = new byte[keyLength];
            block[1] = 2;
            var filler = new byte[keyLength - data.Length - 3];
            RandomNumberGenerator.Fill(filler);
            for (int i = 0; i < filler.Length; i++)
                block[2 + i] = filler[i] == 0 ? (byte) 1 : filler[i];
            Buffer.BlockCopy(data, 0, block, keyLength - data.Length, data.Length);
            return block;
        }

        internal static byte[] RemoveMeldaviaPadding(byte[] block, int keyLength)
        {
            if (block.Length != keyLength || block[0] != 0 || block[1] != 2)
                throw new BellatraException("Wrong RSA padding");
            int sep = Array.IndexOf(block, (byte) 0, 2);
            if (sep < 0)
                throw new BellatraException("Wrong RSA padding");
            var data = new byte[keyLength - sep - 1];
            Buffer.BlockCopy(block, sep + 1, data, 0, data.Length);
            return data;
        }

        private static byte[] Transform(BigInteger exponent, byte[] modulus, byte[] block)
        {
            var n = ToInt(modulus);
            var r = BigInteger.ModPow(ToInt(block), exponent, n);
            var bytes = r.ToByteArray(isUnsigned: true, isBigEndian: true);
            var ret = new byte[modulus.Length];
            Buffer.BlockCopy(bytes, 0, ret, ret.Length - bytes.Length, bytes.Length);
            return ret;
        }

        private static BigInteger ToInt(byte[] bigEndian)
        {
            return new BigInteger(bigEndian, isUnsigned: true, isBigEndian: true);
        }
    }
}
