/*
 * Gives the CBU-SC key setters generic overloads whose type argument must implement the empty
 * marker interface. Each one passes its arguments unchanged to the non-generic SetKeyRSA or
 * SetKeyAES of the same class, and the type argument plays no part at run time.
 */
using System;

namespace QuareLor.CBIOS
{
    internal abstract partial class CryptoboxManager
    {
        /// <summary>
        /// Selects the CBU-SC key-slot access for the generic key setters.
        /// </summary>
        internal interface ICbuScCryptaboxAccessor
        {
        }

        internal void SetKeyRSA<T>(CbuScCryptobox cbuScCryptobox, int keyIndex, ICbuScRsaKey rsaKeyPair,
            CbuScRsaKeyInfo rsaKeyInfo) where T : ICbuScCryptaboxAccessor
        {
            SetKeyRSA(cbuScCryptobox, keyIndex, rsaKeyPair, rsaKeyInfo);
        }

        internal void SetKeyAES<T>(CbuScCryptobox cbuScCryptobox, int keyIndex, Byte[] aesKey,
            CbuScAesKeyInfo aesKeyInfo) where T : ICbuScCryptaboxAccessor
        {
            SetKeyAES(cbuScCryptobox, keyIndex, aesKey, aesKeyInfo);
        }
    }
}
