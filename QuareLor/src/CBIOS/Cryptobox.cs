/*
 * Represents one opened protection box and forwards its operations to the CryptoboxManager
 * inherited from BoxInfo, passing itself so the manager knows which box is meant. These operations
 * are RAM access, login, passwords, application licenses, license locks, and symmetric and RSA
 * crypto. String passwords are UTF-8 encoded and zero-padded to 16 bytes before they are
 * forwarded. When the manager is a NetworkCBManager, a background loop sends keep-alives until the
 * shared CancellationTokenSource is cancelled. Cancelling that token marks the box closed. Close,
 * Dispose and the finalizer all go through one private Close routine, which cancels the token once
 * and then asks the manager to close the box.
 */
#region

using System;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using QuareLor.Network;
using QuareLor.BellatraInternal;

#endregion

namespace QuareLor.CBIOS
{
    internal class Cryptobox : BoxInfo, ICryptobox
    {
        #region Fields

        /// <summary>
        /// Current login state, returned by LoginInfo. Login sets it only after the manager accepts
        /// the password, and Logout resets it to None only when the manager call succeeds.
        /// </summary>
        private BoxLoginInfo _loginInfo;
        /// <summary>
        /// Handle of the keep-alive loop. It is null when the manager isn't a NetworkCBManager, and
        /// Close then only cancels the token.
        /// </summary>
        private IAsyncAction _keepAlive;
        /// <summary>
        /// Shared by Close and KeepAliveHandler. Cancelling it stops the loop and marks the box
        /// closed, and Dispose setting it to null makes later Close calls return true at once.
        /// </summary>
        private CancellationTokenSource _tokenSource;
        /// <summary>
        /// Fixed password size in bytes: longer passwords are rejected and shorter ones are
        /// zero-padded to it.
        /// </summary>
        private const Byte MaxPasswordLength = 16;

        #endregion Fields

        #region Constructors

        internal Cryptobox(BoxInfo boxinfo, int index, int appID)
            : base(boxinfo)
        {
            Index = index;
            AppID = appID;
            _tokenSource = new CancellationTokenSource();
            // Only a network manager starts the keep-alive loop. The token source is created first
            // because the loop reads its token on every pass.
            if (boxinfo.CryptoboxManager is NetworkCBManager)
                _keepAlive = ThreadNETRC.RunAsync(KeepAliveHandler);
            else
                _keepAlive = null;
        }

        #endregion Constructors

        #region Dispose

        ~Cryptobox()
        {
            // From the finalizer only Close(false) runs. The manager is told to close the box only
            // if the keep-alive loop was still running, and the token source is not disposed.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            Close(disposing);
            // Managed cleanup runs once, because the null check makes a repeated Dispose skip it.
            // Close has already cancelled the token before it is disposed here.
            if (disposing && _tokenSource != null)
            {
                _tokenSource.Dispose();
                _tokenSource = null;
                _keepAlive?.Close();
                _keepAlive = null;
            }
        }

        #endregion Dispose

        #region Box common actions

        public Boolean Close()
        {
            return Close(true);
        }

        /// <summary>
        /// Returns false if cancelling or the manager close throws, and true otherwise, including
        /// when the box was already closed.
        /// </summary>
        private Boolean Close(Boolean forceCloseCalling)
        {
            // A null or already cancelled token means the box was closed before, so repeated calls
            // never reach the manager again.
            if ((_tokenSource == null) || _tokenSource.IsCancellationRequested)
                return true;
            var result = true;
            try
            {
                var cancellationRequest = false;
                try
                {
                    if (_keepAlive != null)
                    {
                        // Read before cancelling, because the loop's status may change afterwards.
                        // When forceCloseCalling is false, this value alone decides whether the
                        // manager is told to close the box.
                        cancellationRequest = _keepAlive.Status == TaskStatus.Running;
                        _tokenSource.Cancel();
                        _keepAlive.Cancel();
                    }
                    else
                        _tokenSource.Cancel();
                }
                finally
                {
                    // Placed in a finally block so the manager close still happens when a Cancel
                    // call throws. An explicit Close or Dispose always reaches it.
                    if (forceCloseCalling || cancellationRequest)
                        CryptoboxManager.Close(this);
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        public void CheckBox()
        {
            CryptoboxManager.CheckBox(this);
        }

        public byte[] ReadRAM(RAMType ram, int offset, int size)
        {
            // A null password is passed through to the manager as is.
            return ReadRAM(ram, offset, size, (byte[]) null);
        }

        public byte[] ReadRAM(RAMType ram, int offset, int size, byte[] password)
        {
            // The byte-array password is forwarded without padding; only the string overload pads
            // it to 16 bytes.
            return CryptoboxManager.ReadRAM(this, ram, offset, size, password);
        }

        public byte[] ReadRAM(RAMType ram, int offset, int size, string password)
        {
            return ReadRAM(ram, offset, size, GetPasswBytes(password));
        }

        public void WriteRAM(RAMType ram, byte[] data, int offset)
        {
            WriteRAM(ram, data, offset, (byte[]) null);
        }

        public void WriteRAM(RAMType ram, byte[] data, int offset, byte[] password)
        {
            CryptoboxManager.WriteRAM(this, ram, data, offset, password);
        }

        public void WriteRAM(RAMType ram, byte[] data, int offset, string password)
        {
            WriteRAM(ram, data, offset, GetPasswBytes(password));
        }

        #endregion Box common actions

        #region Login

        public override BoxLoginInfo LoginInfo
        {
            get { return _loginInfo; }
        }

        /// <summary>
        /// The password is length-checked and zero-padded before the manager call. For example, a
        /// 5-byte password gains 11 zero bytes, while a 17-byte one throws BellatraException.
        /// </summary>
        public void Login(CryptoboxLoginType type, [ReadOnlyArray] Byte[] password)
        {
            CryptoboxManager.Login(this, type, ResizePasswArray(password));
            // LoginInfo changes only after the manager call returns. A type other than Admin or
            // User throws NotSupportedException after that call has already run.
            switch (type)
            {
                case CryptoboxLoginType.Admin:
                    _loginInfo = BoxLoginInfo.AdminLogin;
                    break;
                case CryptoboxLoginType.User:
                    _loginInfo = BoxLoginInfo.UserLogin;
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        public void Login(CryptoboxLoginType type, String password)
        {
            Login(type, GetPasswBytes(password));
        }

        /// <summary>
        /// Exceptions from the manager are swallowed and reported as false, which leaves LoginInfo
        /// unchanged.
        /// </summary>
        public Boolean Logout()
        {
            var result = true;
            try
            {
                CryptoboxManager.Logout(this);
                _loginInfo = BoxLoginInfo.None;
            }
            catch
            {
                result = false;
            }

            return result;
        }

        public void ClientLogin(String password)
        {
            // Unlike the other string overloads, this one encodes the password as UTF-8 without
            // the 16-byte length check or padding.
            ClientLogin(Encoding.UTF8.GetBytes(password));
        }

        public void ClientLogin([ReadOnlyArray] Byte[] password)
        {
            CryptoboxManager.ClientLogin(this, password);
        }

        public void SetPassword(CryptoboxLoginType type, [ReadOnlyArray] Byte[] oldPassword,
            [ReadOnlyArray] Byte[] newPassword)
        {
            // Both passwords are checked and padded separately, so either one being over 16 bytes
            // throws before the manager is called.
            CryptoboxManager.SetPassword(this, type, ResizePasswArray(oldPassword), ResizePasswArray(newPassword));
        }

        public void SetPassword(CryptoboxLoginType type, String oldPassword, String newPassword)
        {
            SetPassword(type, GetPasswBytes(oldPassword), GetPasswBytes(newPassword));
        }

        #endregion Login

        #region AppLicense

        public void SetAppLicenses(AppLicensesRule ruleAppLic, [ReadOnlyArray] Byte[] password)
        {
            // The byte-array password is forwarded as given; only the string overload pads it to
            // 16 bytes.
            CryptoboxManager.SetAppLicenses(this, ruleAppLic, password);
        }

        public void SetAppLicenses(AppLicensesRule ruleAppLic, String password)
        {
            SetAppLicenses(ruleAppLic, GetPasswBytes(password));
        }

        public AppLicensesRule GetAppLicenses()
        {
            return CryptoboxManager.GetAppLicenses(this);
        }

        public AppLicensesRule CheckAppLicenses()
        {
            return CryptoboxManager.CheckAppLicenses(this);
        }

        #endregion AppLicense

        #region LicenseLock

        public ILicenseLock NonRuleLockLicense()
        {
            return CryptoboxManager.NonRuleLockLicense(this);
        }

        public ILicenseLock RuleLockLicense()
        {
            return CryptoboxManager.RuleLockLicense(this);
        }

        #endregion LicenseLock

        #region Cryptography

        public Byte[] Rand(UInt32 length)
        {
            return CryptoboxManager.Rand(this, length);
        }

        public void SetSessionKey(IRijndaelCryptKey key)
        {
            // The session key is set without a password, whereas the private key below takes one.
            CryptoboxManager.SetKey(this, BoxKeyType.Session, key, null);
        }

        public void SetPrivateKey(IRijndaelCryptKey key, [ReadOnlyArray] Byte[] password)
        {
            CryptoboxManager.SetKey(this, BoxKeyType.Private, key, password);
        }

        public void SetPrivateKey(IRijndaelCryptKey key, String password)
        {
            SetPrivateKey(key, GetPasswBytes(password));
        }

        /// <summary>
        /// The three Crypt methods differ only in which key the manager uses: session, private or
        /// fixed.
        /// </summary>
        public Byte[] CryptSession([ReadOnlyArray] Byte[] data)
        {
            return CryptoboxManager.Crypt(this, BoxKeyType.Session, data);
        }

        public Byte[] CryptPrivate([ReadOnlyArray] Byte[] data)
        {
            return CryptoboxManager.Crypt(this, BoxKeyType.Private, data);
        }

        public Byte[] CryptFixed([ReadOnlyArray] Byte[] data)
        {
            return CryptoboxManager.Crypt(this, BoxKeyType.Fixed, data);
        }

        #endregion Cryptography

        #region RsaInternalKey
        public Byte[] RSAEncryptInternal(RSAKeyType type, [ReadOnlyArray] Byte[] data)
        {
            return RSAEncryptInternal(type, data, (Byte[]) null);
        }

        public Byte[] RSAEncryptInternal(RSAKeyType type, [ReadOnlyArray] Byte[] data, [ReadOnlyArray] Byte[] password)
        {
            // The boolean tells the manager the direction: false here for encryption, true in
            // RSADecryptInternal.
            return CryptoboxManager.CryptInternalRSA(this, false, type, data, password);
        }

        public Byte[] RSAEncryptInternal(RSAKeyType type, [ReadOnlyArray] Byte[] data, String password)
        {
            return RSAEncryptInternal(type, data, GetPasswBytes(password));
        }

        public Byte[] RSADecryptInternal(RSAKeyType type, [ReadOnlyArray] Byte[] data)
        {
            return RSADecryptInternal(type, data, (Byte[]) null);
        }

        public Byte[] RSADecryptInternal(RSAKeyType type, [ReadOnlyArray] Byte[] data, [ReadOnlyArray] Byte[] password)
        {
            return CryptoboxManager.CryptInternalRSA(this, true, type, data, password);
        }

        public Byte[] RSADecryptInternal(RSAKeyType type, [ReadOnlyArray] Byte[] data, String password)
        {
            return RSADecryptInternal(type, data, GetPasswBytes(password));
        }

        #endregion RsaInternalKey
        
        #region Keep alive

        /// <summary>
        /// Runs as a background action for network boxes and sends a keep-alive after each delay.
        /// It stops when the token is cancelled, the manager disconnects, or any other exception
        /// occurs, and nothing is propagated.
        /// </summary>
        private void KeepAliveHandler()
        {
            var m = (NetworkCBManager) CryptoboxManager;
            // The delay is read once at start, so later changes to the manager's value don't
            // affect a running loop. For example, 5000 gives roughly one keep-alive every five
            // seconds plus the send time.
            var sleepDelay = (int) m._clientKeepAliveDelayMSec;
            try
            {
                while (true)
                {
                    // Waiting with the token lets Close end the sleep at once instead of after the
                    // full delay.
                    Task.Delay(sleepDelay, _tokenSource.Token).Wait(_tokenSource.Token);
                    // Covers a cancellation that arrives just as the delay finishes, so no
                    // keep-alive is sent for a closed box.
                    _tokenSource.Token.ThrowIfCancellationRequested();
                    if (!m.IsConnected)
                        break;
                    try
                    {
                        // A timed-out keep-alive is ignored and retried on the next pass; any
                        // other exception ends the loop.
                        NetworkCBManager.SendKeepAlive(this);
                    }
                    catch (TimeoutException)
                    {
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception)
            {
            }
        }

        #endregion Keep alive

        #region Helpers

        /// <summary>
        /// Encodes as UTF-8 and pads with zeros to 16 bytes. The limit counts bytes, not
        /// characters: 16 ASCII characters fit, but 9 two-byte characters (18 bytes) throw
        /// BellatraException. A null string makes GetBytes throw.
        /// </summary>
        internal static Byte[] GetPasswBytes(String str)
        {
            var res = Encoding.UTF8.GetBytes(str);
            if (res.Length > MaxPasswordLength)
                throw new BellatraException("Password is too long");
            Array.Resize(ref res, MaxPasswordLength);
            return res;
        }

        /// <summary>
        /// Array.Resize copies into a new array when the length differs, so the caller's array is
        /// not changed, and an array of exactly 16 bytes is returned as is. A null array fails at
        /// the length check.
        /// </summary>
        internal static Byte[] ResizePasswArray(Byte[] pass)
        {
            if (pass.Length > MaxPasswordLength)
                throw new BellatraException("Password is too long");
            Array.Resize(ref pass, MaxPasswordLength);
            return pass;
        }

        #endregion Helpers

        #region Properties

        /// <summary>
        /// Set only in the constructor from the values the caller supplies.
        /// </summary>
        internal Int32 Index { get; private set; }
        internal Int32 AppID { get; private set; }

        #endregion Properties
    }
}
