/*
 * Holds a license taken on a Cryptobox and gives it back through that box's manager when Unlock or
 * Dispose is called.
 */
#region

using System;

#endregion

namespace QuareLor.CBIOS
{
    internal class LicenseLock : ILicenseLock
    {
        internal LicenseLock(Cryptobox cryptobox)
        {
            Cryptobox = cryptobox;
        }

        public Boolean Unlock()
        {
            if (Cryptobox == null)
                return true;
            var result = true;
            try
            {
                Cryptobox.CryptoboxManager.ReleaseLicense(Cryptobox);
                // Cleared only after the release succeeds, so a later Unlock returns true at once,
                // while a failed release can be retried.
                Cryptobox = null;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        internal Cryptobox Cryptobox { get; private set; }

        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            Unlock();
        }

        #endregion Dispose
    }
}
