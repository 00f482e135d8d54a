/*
 * Gives an opened box RSA and AES key operations. Each method passes this instance and its
 * arguments to the CryptoboxManager and returns whatever the manager returns, so the instance
 * keeps no key state of its own. The key slot is chosen by keyIndex on every call. Key material
 * and key info can be set together through SetKeyRSA and SetKeyAES, or the info can be set
 * separately.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace QuareLor.CBIOS
{
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    internal class CbuScCryptobox : Cryptobox, ICbuScCryptobox
    {
        public CbuScCryptobox(BoxInfo boxinfo, int index, int appID)
            : base(boxinfo, index, appID)
        {
        }

        public CbuScRsaKeyInfo GetKeyInfoRSA(Int32 keyIndex)
        {
            return CryptoboxManager.GetKeyInfoRSA(this, keyIndex);
        }

        public void SetKeyRSA(Int32 keyIndex, ICbuScRsaKey rsaKeyPair, CbuScRsaKeyInfo rsaKeyInfo)
        {
            // The manager's generic setter is called with ICbuScCryptaboxAccessor as its type
            // argument, and SetKeyAES does the same.
            CryptoboxManager.SetKeyRSA<CryptoboxManager.ICbuScCryptaboxAccessor>(this, keyIndex, rsaKeyPair, rsaKeyInfo);
        }

        public void SetKeyInfoRSA(Int32 keyIndex, CbuScRsaKeyInfo rsaKeyInfo)
        {
            CryptoboxManager.SetKeyInfoRSA(this, keyIndex, rsaKeyInfo);
        }

        public byte[] EncryptRSA(Int32 keyIndex, CbuScRsaKeyMode mode, byte[] data)
        {
            return CryptoboxManager.EncryptRSA(this, keyIndex, mode, data);
        }

        public byte[] DecryptRSA(Int32 keyIndex, CbuScRsaKeyMode mode, byte[] data)
        {
            return CryptoboxManager.DecryptRSA(this, keyIndex, mode, data);
        }

        public void SetKeyAES(Int32 keyIndex, byte[] aesKey, CbuScAesKeyInfo aesKeyInfo)
        {
            CryptoboxManager.SetKeyAES<CryptoboxManager.ICbuScCryptaboxAccessor>(this, keyIndex, aesKey, aesKeyInfo);
        }

        public void SetKeyInfoAES(Int32 keyIndex, CbuScAesKeyInfo aesKeyInfo)
        {
            CryptoboxManager.SetKeyInfoAES(this, keyIndex, aesKeyInfo);
        }

        public CbuScAesKeyInfo GetKeyInfoAES(Int32 keyIndex)
        {
            return CryptoboxManager.GetKeyInfoAES(this, keyIndex);
        }

        /// <summary>
        /// A single method serves AES, passing the mode and the caller-supplied IV through to the
        /// manager unchanged.
        /// </summary>
        public byte[] CryptAES(Int32 keyIndex, CbuScAesKeyMode mode, byte[] IV, byte[] data)
        {
            return CryptoboxManager.CryptAES(this, keyIndex, mode, IV, data);
        }
    }
}
