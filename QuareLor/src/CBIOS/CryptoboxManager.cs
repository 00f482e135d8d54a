/*
 * Abstract base for the key managers: each open operation builds a BoxInfo tied to this manager
 * and wraps it in a Cryptobox or CbuScCryptobox, and each later call on that wrapper comes back
 * here with the wrapper as its first argument. Derived managers supply the device or network work
 * through the abstract members, while the virtual members give fallbacks that return null or false
 * or do nothing. One token source is created with the manager, gates every event raised through
 * IsNotify and InvokeCryptoboxEvent, and is cancelled, disposed and nulled by Dispose, which also
 * drops all event subscribers.
 */
#region

using System;
using System.Threading;
using System.Threading.Tasks;
using QuareLor.BellatraInternal;

#endregion

namespace QuareLor.CBIOS
{
    /// <summary>
    /// Base for the key managers. The token source gates events, and a null token source marks the
    /// manager as disposed.
    /// </summary>
    internal abstract partial class CryptoboxManager : ICryptoboxManager
    {
        #region Constructor, destructor

        /// <summary>
        /// The manager's token source is its own; each Cryptobox creates a separate one for its
        /// keep-alive loop and close state.
        /// </summary>
        protected CryptoboxManager()
        {
            _tokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// Dispose(Boolean) here does not branch on the flag, so the finalizer path also cancels
        /// and disposes the token source and clears the event; overrides can use the flag to tell
        /// the two paths apart.
        /// </summary>
        ~CryptoboxManager()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after an explicit Dispose avoids a second Dispose(false)
            // call, which the null guard would turn into a no-op anyway.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            // Makes Dispose safe to call more than once.
            if (_tokenSource == null)
                return;
            // Cancelling before disposing stops work still waiting on this token, such as event
            // delivery.
            _tokenSource.Cancel();
            _tokenSource.Dispose();
            // Setting the field to null is what the guard at the top checks, so a second call
            // returns at once.
            _tokenSource = null;
            // Dropping subscribers releases their references to this manager.
            CryptoboxEvent = null;
        }

        #endregion Constructor, destructor

        #region Fields

        /// <summary>
        /// Visible to the whole assembly and to derived managers; it is null once Dispose has run.
        /// </summary>
        protected internal CancellationTokenSource _tokenSource;

        #endregion Fields

        #region Main API

        public abstract Boolean IsRunning { get; }

        public abstract IBoxHandle[] ScanBoxes();

        /// <summary>
        /// These defaults return null or false; derived managers override them where they support
        /// the call.
        /// </summary>
        internal virtual BoxInfoCore ReadBoxInfo(BoxInfo boxInfo)
        {
            return null;
        }

        /// <summary>
        /// The indexed overloads are abstract, so every manager must implement them, while the
        /// BoxInfo-only overloads fall back to the defaults above.
        /// </summary>
        internal abstract BoxInfoCore ReadBoxInfo(BoxInfo boxInfo, Int32 Index);

        internal virtual Byte[] GetSN(BoxInfo boxInfo)
        {
            return null;
        }

        internal abstract Byte[] GetSN(BoxInfo boxInfo, Int32 Index);

        internal virtual String GetURI(BoxInfo boxInfo)
        {
            return null;
        }

        /// <summary>
        /// The default ignores the given UriBuilder, so managers that do not override it leave the
        /// box's URI unchanged.
        /// </summary>
        internal virtual void AddUri(BoxInfo boxInfo, UriBuilder uriBox)
        {
        }

        internal virtual AppInfo GetAppInfo(BoxInfo boxInfo, Int32 index, Int32 appIndex)
        {
            return null;
        }

        internal virtual Boolean IsLocked(BoxInfo boxInfo)
        {
            return false;
        }

        /// <summary>
        /// Passes a null context object; overrides can call CoreOpenByIndex or CoreOpenByName with
        /// a context of their own.
        /// </summary>
        public virtual ICryptobox OpenByIndex(Int32 boxIndex, Int32 appID)
        {
            return CoreOpenByIndex(boxIndex, appID, null);
        }

        /// <summary>
        /// appID 0 is used when no application ID is given.
        /// </summary>
        public ICryptobox OpenByIndex(Int32 boxIndex)
        {
            return OpenByIndex(boxIndex, 0);
        }

        public virtual ICryptobox OpenByName(Int32 boxName, Int32 appID)
        {
            return CoreOpenByName(boxName, appID, null);
        }

        public ICryptobox OpenByName(Int32 boxName)
        {
            // Uses appID 0 in the same way as OpenByIndex(Int32).
            return OpenByName(boxName, 0);
        }

        /// <summary>
        /// The BoxInfo is built only from this manager and contextManager; boxIndex and appID go to
        /// the wrapper, which for Cryptobox stores them as Index and AppID.
        /// </summary>
        protected ICryptobox CoreOpenByIndex(Int32 boxIndex, Int32 appID, Object contextManager)
        {
            ICryptobox rc;
            // The box type read into BoxInfo picks the wrapper class; only Cryptobox and CbuSc are
            // supported, and any other type throws.
            var info = new BoxInfo(this, contextManager);

            switch (info.BoxType)
            {
                case BoxType.Cryptobox:
                    rc = new Cryptobox(info, boxIndex, appID);
                    break;
                case BoxType.CbuSc:
                    rc = new CbuScCryptobox(info, boxIndex, appID);
                    break;
                default:
                    throw new BellatraException(String.Format("Wrong box type {0}", info.BoxType));
            }
            return rc;
        }


        /// <summary>
        /// Opens through CoreOpenByIndex with index -1, so the resulting wrapper carries -1 as its
        /// Index.
        /// </summary>
        protected ICryptobox CoreOpenByName(Int32 boxName, Int32 appID, Object contextManager)
        {
            return CoreOpenByIndex(-1, appID, contextManager);
        }

        /// <summary>
        /// Each of these receives the wrapper that made the call, so an implementation can read its
        /// Index and AppID to address the box.
        /// </summary>
        internal abstract void CheckBox(Cryptobox cryptobox);

        internal abstract Byte[] ReadRAM(Cryptobox cryptobox, RAMType ram, Int32 offset, Int32 size, Byte[] password);

        internal abstract void WriteRAM(Cryptobox cryptobox, RAMType ram, Byte[] data, Int32 offset, Byte[] password);

        #endregion Main API

        #region Info

        protected internal abstract void InitNotifications();

        protected internal abstract void FinishNotifications();

        #endregion Info

        #region Login features

        /// <summary>
        /// Cryptobox zero-pads the password to exactly 16 bytes before this call and rejects
        /// anything longer.
        /// </summary>
        internal abstract void Login(Cryptobox cryptobox, CryptoboxLoginType type, Byte[] password);

        internal abstract void Logout(Cryptobox cryptobox);

        internal abstract void ClientLogin(Cryptobox cryptobox, Byte[] password);

        internal abstract Byte[] Rand(Cryptobox cryptobox, UInt32 length);

        #endregion Login features

        #region Manage passwords

        /// <summary>
        /// Both passwords arrive already padded to 16 bytes by Cryptobox.ResizePasswArray.
        /// </summary>
        internal abstract void SetPassword(Cryptobox cryptobox, CryptoboxLoginType type, Byte[] oldPassword,
            Byte[] newPassword);

        #endregion Manage passwords

        #region Application licenses

        internal abstract void SetAppLicenses(Cryptobox cryptobox, AppLicensesRule ruleAppLic, Byte[] password);

        internal abstract AppLicensesRule GetAppLicenses(Cryptobox cryptobox);

        internal abstract AppLicensesRule CheckAppLicenses(Cryptobox cryptobox);

        #endregion Application licenses

        #region License locking

        internal abstract ILicenseLock NonRuleLockLicense(Cryptobox cryptobox);

        internal abstract ILicenseLock RuleLockLicense(Cryptobox cryptobox);

        /// <summary>
        /// Called by LicenseLock.Unlock to return a license taken by a lock call.
        /// </summary>
        internal abstract void ReleaseLicense(Cryptobox cryptobox);

        #endregion License locking

        #region Internal crypto functions

        /// <summary>
        /// Cryptobox passes Session, Private or Fixed here from CryptSession, CryptPrivate and
        /// CryptFixed respectively.
        /// </summary>
        internal abstract Byte[] Crypt(Cryptobox cryptobox, BoxKeyType cryptType, Byte[] data);

        /// <summary>
        /// SetSessionKey always passes a null password; SetPrivateKey passes the caller's bytes,
        /// padded to 16 only when they came from a string.
        /// </summary>
        internal abstract void SetKey(Cryptobox cryptobox, BoxKeyType boxKeyType, IRijndaelCryptKey key, Byte[] password);

        /// <summary>
        /// decrypt is true from RSADecryptInternal and false from RSAEncryptInternal; the overloads
        /// without a password pass null.
        /// </summary>
        internal abstract Byte[] CryptInternalRSA(Cryptobox cryptobox, Boolean decrypt, RSAKeyType type, Byte[] data,
            Byte[] password);

        /// <summary>
        /// These RSA and AES key members take a CbuScCryptobox, so only that wrapper type reaches
        /// them.
        /// </summary>
        internal abstract CbuScRsaKeyInfo GetKeyInfoRSA(CbuScCryptobox cbuScCryptobox, Int32 keyIndex);

        internal abstract void SetKeyRSA(CbuScCryptobox cbuScCryptobox, int keyIndex, ICbuScRsaKey rsaKeyPair,
            CbuScRsaKeyInfo rsaKeyInfo);

        internal abstract void SetKeyInfoRSA(CbuScCryptobox cbuScCryptobox, int keyIndex, CbuScRsaKeyInfo rsaKeyInfo);

        internal abstract Byte[] EncryptRSA(CbuScCryptobox cbuScCryptobox, int keyIndex, CbuScRsaKeyMode mode,
            Byte[] data);

        internal abstract Byte[] DecryptRSA(CbuScCryptobox cbuScCryptobox, int keyIndex, CbuScRsaKeyMode mode,
            Byte[] data);

        internal abstract void SetKeyAES(CbuScCryptobox cbuScCryptobox, int keyIndex, Byte[] aesKey,
            CbuScAesKeyInfo aesKeyInfo);

        internal abstract void SetKeyInfoAES(CbuScCryptobox cbuScCryptobox, int keyIndex, CbuScAesKeyInfo aesKeyInfo);

        internal abstract CbuScAesKeyInfo GetKeyInfoAES(CbuScCryptobox cbuScCryptobox, int keyIndex);

        internal abstract Byte[] CryptAES(CbuScCryptobox cbuScCryptobox, int keyIndex, CbuScAesKeyMode mode, Byte[] IV,
            Byte[] data);

        #endregion Internal crypto functions

        #region Internal functions

        /// <summary>
        /// Called by Cryptobox.Close; from the finalizer it is called only when a keep-alive loop
        /// was still running.
        /// </summary>
        internal abstract void Close(Cryptobox cryptobox);

        internal abstract DateTimeOffset GetServerTime(Cryptobox cryptobox);

        #endregion Internal functions

        #region Data object

        internal abstract void DOCreateReference(Cryptobox cryptobox, Int32 doID, Int32 doType, Int32 ramNumber, Int32 offset, Int32 reserved);

        internal abstract void DODeleteReference(Cryptobox cryptobox, Int32 doID);

        internal abstract void DOOperation(Cryptobox cryptobox, Int32 doID, Int32 operation, Byte[] data, Int32 parameter,
            Byte[] password);

        internal abstract Byte[] DOGet(Cryptobox cryptobox, Int32 doID, ref Int32 datasize, Int32 parameter, Byte[] password);

        #endregion

        #region RUMS
        internal abstract Task<bool> RumsIsGeneratedRequest(Cryptobox box, String projectGuid);
        internal abstract Task<Byte[]> RumsReceiveRequest(Cryptobox box, String projectGuid, bool flRegenerate, String description);
        internal abstract Task RumsExecuteActivation(Cryptobox box, String projectGuid, Byte[] data);
        #endregion
        #region Notifications

        /// <summary>
        /// Dispose sets this to null, so subscribers attached before Dispose receive nothing
        /// afterwards.
        /// </summary>
        public event EventHandler<CryptoboxEventInfo> CryptoboxEvent;

        /// <summary>
        /// Lets callers skip building event data when nobody listens or the manager is shutting
        /// down.
        /// </summary>
        protected internal Boolean IsNotify()
        {
            var handler = CryptoboxEvent;
            if (_tokenSource.IsCancellationRequested)
                return false;
            // Returns true only when the manager is not cancelled and at least one handler is
            // attached.
            if (handler == null)
                return false;
            return true;
        }

        /// <summary>
        /// Because Dispose cancels the token before releasing it, an event raised during shutdown
        /// is dropped here instead of reaching subscribers.
        /// </summary>
        protected internal virtual void InvokeCryptoboxEvent(CryptoboxEventInfo info)
        {
            // Copying the handler means a subscriber removed on another thread cannot make the
            // invoked delegate null.
            var handler = CryptoboxEvent;
            if (handler == null)
                return;
            if (_tokenSource.IsCancellationRequested)
                return;
            // Handlers run synchronously on the raising thread, and an exception from any of them
            // propagates to the caller of this method.
            handler(this, info);
        }

        #endregion Notifications
    }
}
