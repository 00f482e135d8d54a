/*
 * Declares the public types for working with cryptoboxes: value types and enums that describe a
 * box, its memory, keys and licenses, and the interfaces a caller goes through to reach a box. A
 * manager (ICryptoboxManager, or ILocalCBManager for the local server) scans for boxes and returns
 * IBoxHandle entries, whose Open calls yield an ICryptobox. CBU-SC boxes add RSA and AES key slots
 * through ICbuScCryptobox. Operations that take a password come in byte[] and string forms. The
 * byte[] form carries DefaultOverload, because the Windows Runtime projection needs one default
 * among overloads with the same number of parameters.
 */
namespace QuareLor.CBIOS
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.WindowsRuntime;
    using System.Security.Cryptography;
    using QuareLor.BellatraInternal;

    /// <summary>
    /// Правило лицензирования приложения.
    /// </summary>
    public struct AppLicensesRule
    {
        /// <summary>
        /// Together with Rule, this forms the value that SetAppLicenses writes and that
        /// GetAppLicenses and CheckAppLicenses return. INetLicense.Set and Get exchange the same
        /// struct.
        /// </summary>
        public int LicensesCount;
        public LicenseRule Rule;
    }

    internal enum BoxKeyType
    {
        Session = 0,
        Private = 1,
        Fixed = 2,
    }

    /// <summary>
    /// Состояние входа в криптобокс.
    /// </summary>
    public enum BoxLoginInfo
    {
        None = 0,
        UserLogin = 1,
        AdminLogin = 2,
    }

    /// <summary>
    /// Модель криптобокса.
    /// </summary>
    public enum BoxModelInfo
    {
        /// <summary>
        /// Numbering starts at 1, so default(BoxModelInfo), which is 0, matches no named model.
        /// </summary>
        VERSA = 1,
        XS = 2,
        XL = 3,
    }

    /// <summary>
    /// Размеры памяти криптобокса.
    /// </summary>
    public struct BoxRAMSize
    {
        /// <summary>
        /// IBoxInfo.MemorySize reports these six sizes. RAMType names only RAM1 to RAM3, so Ram4
        /// and Ram5 have no named RAMType member to pass to ReadRAM or WriteRAM.
        /// </summary>
        public int Ram;
        public int Ram1;
        public int Ram2;
        public int Ram3;
        public int Ram4;
        public int Ram5;
    }

    /// <summary>
    /// Тип криптобокса.
    /// </summary>
    public enum BoxType
    {
        /// <summary>
        /// Unknown is -1, so a zero-initialised BoxType reads as Cbu rather than Unknown. Cryptobox
        /// is only another name for the same value 0, so formatting 0 as text may give either name.
        /// </summary>
        Unknown = -1,
        Cbu = 0,
        Cryptobox = Cbu,
        CbuSc = 1,
    }

    /// <summary>
    /// Версия прошивки криптобокса.
    /// </summary>
    public struct BoxVersion
    {
        /// <summary>
        /// The firmware version is held as two separate bytes, high then low, each in the range 0
        /// to 255.
        /// </summary>
        public byte HiFwVersion;
        public byte LowFwVersion;
    }

    /// <summary>
    /// Информация об AES ключе в криптобоксе CBU-SC.
    /// </summary>
    public struct CbuScAesKeyInfo
    {
        public int length;
        /// <summary>
        /// This struct is passed to SetKeyAES or SetKeyInfoAES and read back with GetKeyInfoAES.
        /// The access value follows the CbuScKeyAccess bit layout.
        /// </summary>
        public CbuScKeyAccess access;
    }

    /// <summary>
    /// Режим AES шифрования в криптобоксе CBU-SC.
    /// </summary>
    public enum CbuScAesKeyMode
    {
        /// <summary>
        /// CryptAES has one entry point for both directions, so CBC needs separate encrypt and
        /// decrypt values. OFB, which is symmetric, uses one value for either direction.
        /// </summary>
        OFB = 1,
        CBC_ENCRYPT = 2,
        CBC_DECRYPT = 3,
    }

    /// <summary>
    /// Права доступа к ключу в криптобоксе CBU-SC.
    /// </summary>
    public enum CbuScKeyAccess
    {
        /// <summary>
        /// USE_ values are multiples of 16 and sit in bits 4 to 6, while SET_ values 0 to 4 sit in
        /// bits 0 to 2. One USE value and one SET value can therefore be ORed without overlap, for
        /// example USE_ACCESS_UPW | SET_ACCESS_APW = 32 | 3 = 35.
        /// </summary>
        USE_ACCESS_NEVER = 0,
        USE_ACCESS_ALWAYS = 16,
        USE_ACCESS_UPW = 32,
        USE_ACCESS_APW = 48,
        USE_ACCESS_LOCK = 64,
        /// <summary>
        /// SET_ACCESS_NEVER and USE_ACCESS_NEVER share 0, so 0 means never for both halves, and
        /// formatting it as text may show either name.
        /// </summary>
        SET_ACCESS_NEVER = 0,
        SET_ACCESS_ALWAYS = 1,
        SET_ACCESS_UPW = 2,
        SET_ACCESS_APW = 3,
        SET_ACCESS_LOCK = 4,
    }

    /// <summary>
    /// Информация об RSA ключе в криптобоксе CBU-SC.
    /// </summary>
    public struct CbuScRsaKeyInfo
    {
        public int bits;
        public CbuScKeyAccess access;
    }

    /// <summary>
    /// Режим RSA шифрования в криптобоксе CBU-SC.
    /// </summary>
    public enum CbuScRsaKeyMode
    {
        /// <summary>
        /// The key choice and the padding flag are ORed into one mode value. For example, PrivKey |
        /// RsaRefPadding = 2 | 16 = 18, while PublKey alone stays 1.
        /// </summary>
        PublKey = 1,
        PrivKey = 2,
        /// <summary>
        /// MeldaviaPadding is 0, so a mode with no padding flag set uses Meldavia padding.
        /// </summary>
        MeldaviaPadding = 0,
        RsaRefPadding = 16,
    }

    /// <summary>
    /// Тип события криптобокса.
    /// </summary>
    public enum CryptoboxEventType
    {
        BoxAttached = 1,
        BoxRemoved = 2,
        BoxesChanged = 3,
    }

    /// <summary>
    /// Тип входа в криптобокс.
    /// </summary>
    public enum CryptoboxLoginType
    {
        /// <summary>
        /// Admin is 0, so an uninitialised CryptoboxLoginType selects Admin, not User.
        /// </summary>
        Admin = 0,
        User = 1,
    }

    /// <summary>
    /// Предоставляет информацию о приложении в криптобоксе.
    /// </summary>
    [Guid("B49F4D41-83AF-46FC-8B6A-9AF788EA92B2")]
    public interface IAppInfo
    {
        /// <summary>
        /// GetSize takes a RAMType, whose named members are RAM1 to RAM3, next to the separate Ram1
        /// to Ram3 properties.
        /// </summary>
        int AppID { get; }
        int Ram1 { get; }
        int Ram2 { get; }
        int Ram3 { get; }
        int GetSize( RAMType ram );
    }

    /// <summary>
    /// Предоставляет средство открытия найденного криптобокса.
    /// </summary>
    [Guid("B2936D4F-9E24-487A-9D1F-C719144FBC06")]
    public interface IBoxHandle : IBoxInfo
    {
        /// <summary>
        /// IBoxHandle extends IBoxInfo, so each entry from ScanBoxes can be inspected before it is
        /// opened. Open with an appID targets one application; the parameterless form takes none.
        /// </summary>
        ICryptobox Open( int appID );
        ICryptobox Open();
    }

    /// <summary>
    /// Предоставляет информацию о криптобоксе.
    /// </summary>
    [Guid("F6F3364C-B931-40C3-A2EA-9351ADF20E00")]
    public interface IBoxInfo
    {
        /// <summary>
        /// BoxName is an int: the same key that OpenByName takes and that ICDOSignature.Create
        /// receives as boxName.
        /// </summary>
        BoxType BoxType { get; }
        int BoxName { get; }
        byte[] Label { get; }
        BoxVersion FirmwareVersion { get; }
        BoxModelInfo ModelInfo { get; }
        BoxRAMSize MemorySize { get; }
        int DeveloperID { get; }
        int CbiosVersion { get; }
        BoxLoginInfo LoginInfo { get; }
        byte[] SerialNumber { get; }
        bool IsMPI { get; }
        bool IsLocked { get; }
        /// <summary>
        /// The Uri returned here is the type that IBellatra.OpenBox accepts.
        /// </summary>
        Uri GetURI();
        ICryptoboxManager GetCryptoboxManager();
    }

    /// <summary>
    /// Предоставляет средства работы с криптобоксом CBU-SC.
    /// </summary>
    [Guid("421162D5-8453-4287-B546-D067BEE91460")]
    public interface ICbuScCryptobox : ICryptobox, IBoxInfo, IDisposable
    {
        /// <summary>
        /// SetKeyRSA takes a key pair and its info for slot keyIndex. SetKeyInfoRSA changes only
        /// the info, and GetKeyInfoRSA reads it back.
        /// </summary>
        void SetKeyRSA( int keyIndex, ICbuScRsaKey rsaKeyPair, CbuScRsaKeyInfo rsaKeyInfo );
        void SetKeyInfoRSA( int keyIndex, CbuScRsaKeyInfo rsaKeyInfo );
        CbuScRsaKeyInfo GetKeyInfoRSA( int keyIndex );
        /// <summary>
        /// The mode combines key choice and padding as shown for CbuScRsaKeyMode. ReadOnlyArray
        /// marks data as input only for Windows Runtime marshaling.
        /// </summary>
        byte[] EncryptRSA( int keyIndex, CbuScRsaKeyMode mode, [ReadOnlyArray] byte[] data );
        byte[] DecryptRSA( int keyIndex, CbuScRsaKeyMode mode, [ReadOnlyArray] byte[] data );
        void SetKeyAES( int keyIndex, [ReadOnlyArray] byte[] aesKey, CbuScAesKeyInfo aesKeyInfo );
        void SetKeyInfoAES( int keyIndex, CbuScAesKeyInfo aesKeyInfo );
        CbuScAesKeyInfo GetKeyInfoAES( int keyIndex );
        /// <summary>
        /// One call serves both directions: the mode value picks OFB, CBC encrypt or CBC decrypt,
        /// and the IV is passed explicitly on each call.
        /// </summary>
        byte[] CryptAES( int keyIndex, CbuScAesKeyMode mode, [ReadOnlyArray] byte[] IV, [ReadOnlyArray] byte[] data );
    }

    /// <summary>
    /// Предоставляет средства работы с криптобоксом.
    /// </summary>
    [Guid("C69ABBAF-63D8-42A5-99F5-22FACD0ADE73")]
    public interface ICryptobox : IBoxInfo, IDisposable
    {
        void CheckBox();
        byte[] ReadRAM( RAMType ram, int offset, int size );
        [DefaultOverload]
        byte[] ReadRAM( RAMType ram, int offset, int size, [ReadOnlyArray] byte[] password );
        byte[] ReadRAM( RAMType ram, int offset, int size, string password );
        [DefaultOverload]
        void WriteRAM( RAMType ram, [ReadOnlyArray] byte[] data, int offset );
        [DefaultOverload]
        void WriteRAM( RAMType ram, [ReadOnlyArray] byte[] data, int offset, [ReadOnlyArray] byte[] password );
        void WriteRAM( RAMType ram, [ReadOnlyArray] byte[] data, int offset, string password );
        /// <summary>
        /// Login takes a login type, while ClientLogin has no type parameter. IBoxInfo.LoginInfo
        /// reports the resulting state as None, UserLogin or AdminLogin.
        /// </summary>
        [DefaultOverload]
        void Login( CryptoboxLoginType type, [ReadOnlyArray] byte[] password );
        void Login( CryptoboxLoginType type, string password );
        bool Logout();
        [DefaultOverload]
        void ClientLogin( [ReadOnlyArray] byte[] password );
        void ClientLogin( string password );
        /// <summary>
        /// SetPassword takes the old password of the chosen login type next to the new one.
        /// </summary>
        [DefaultOverload]
        void SetPassword( CryptoboxLoginType type, [ReadOnlyArray] byte[] oldPassword, [ReadOnlyArray] byte[] newPassword );
        void SetPassword( CryptoboxLoginType type, string oldPassword, string newPassword );
        [DefaultOverload]
        void SetAppLicenses( AppLicensesRule ruleAppLic, [ReadOnlyArray] byte[] password );
        void SetAppLicenses( AppLicensesRule ruleAppLic, string password );
        AppLicensesRule GetAppLicenses();
        AppLicensesRule CheckAppLicenses();
        /// <summary>
        /// Both lock calls return ILicenseLock, which is IDisposable, so a using block can bound
        /// its lifetime. Unlock reports its outcome as a bool.
        /// </summary>
        ILicenseLock NonRuleLockLicense();
        ILicenseLock RuleLockLicense();
        /// <summary>
        /// length is a uint, so a negative size cannot be passed.
        /// </summary>
        byte[] Rand( uint length );
        /// <summary>
        /// SetSessionKey has no password form, whereas SetPrivateKey requires one. Both take an
        /// IRijndaelCryptKey carrying Key and IV.
        /// </summary>
        void SetSessionKey( IRijndaelCryptKey key );
        [DefaultOverload]
        void SetPrivateKey( IRijndaelCryptKey key, [ReadOnlyArray] byte[] password );
        void SetPrivateKey( IRijndaelCryptKey key, string password );
        byte[] CryptSession( [ReadOnlyArray] byte[] data );
        byte[] CryptPrivate( [ReadOnlyArray] byte[] data );
        byte[] CryptFixed( [ReadOnlyArray] byte[] data );
        /// <summary>
        /// RSAKeyType chooses the internal key. Each direction exists without a password and with a
        /// byte[] or string password.
        /// </summary>
        byte[] RSAEncryptInternal( RSAKeyType type, [ReadOnlyArray] byte[] data );
        [DefaultOverload]
        byte[] RSAEncryptInternal( RSAKeyType type, [ReadOnlyArray] byte[] data, [ReadOnlyArray] byte[] password );
        byte[] RSAEncryptInternal( RSAKeyType type, [ReadOnlyArray] byte[] data, string password );
        byte[] RSADecryptInternal( RSAKeyType type, [ReadOnlyArray] byte[] data );
        [DefaultOverload]
        byte[] RSADecryptInternal( RSAKeyType type, [ReadOnlyArray] byte[] data, [ReadOnlyArray] byte[] password );
        byte[] RSADecryptInternal( RSAKeyType type, [ReadOnlyArray] byte[] data, string password );
        /// <summary>
        /// Close returns a bool and is declared separately from Dispose, which ICryptobox also
        /// inherits.
        /// </summary>
        bool Close();
    }

    /// <summary>
    /// Предоставляет средства поиска и открытия криптобоксов.
    /// </summary>
    [Guid("D27EE167-36E1-49F2-A68C-F7AC4B9A0746")]
    public interface ICryptoboxManager : IDisposable
    {
        /// <summary>
        /// LocalCBManager.StartService reads this flag and skips all service handling when it is
        /// true.
        /// </summary>
        bool IsRunning { get; }
        IBoxHandle[] ScanBoxes();
        /// <summary>
        /// Boxes can be opened by index or by the int BoxName, each with or without an appID.
        /// </summary>
        ICryptobox OpenByIndex( int boxIndex );
        ICryptobox OpenByIndex( int boxIndex, int appID );
        ICryptobox OpenByName( int boxName );
        ICryptobox OpenByName( int boxName, int appID );
        /// <summary>
        /// Subscribers receive CryptoboxEventInfo. CryptoboxEventType lists box attach, box removal
        /// and a general change.
        /// </summary>
        event EventHandler<CryptoboxEventInfo> CryptoboxEvent;
    }

    /// <summary>
    /// Блокировка лицензии.
    /// </summary>
    public interface ILicenseLock : IDisposable
    {
        bool Unlock();
    }

    /// <summary>
    /// Предоставляет средства управления Bellatra OS Network Server на локальном компьютере.
    /// </summary>
    [Guid("1196B6C2-9059-4DA1-8D25-CFC38716340F")]
    public interface ILocalCBManager : ICryptoboxManager, IDisposable
    {
        /// <summary>
        /// LocalCBManager implements these members by driving the Windows service and then
        /// connecting to it.
        /// </summary>
        bool IsServiceRunning();
        void Start();
    }

    /// <summary>
    /// Rijndael ключ.
    /// </summary>
    [Guid("85ADF5CD-6A3A-4BBF-9206-F1E705E13D2F")]
    public interface IRijndaelCryptKey
    {
        /// <summary>
        /// Both arrays are settable. An instance comes from IBellatra.CreateRijndaelCryptKey and is
        /// passed to SetSessionKey or SetPrivateKey.
        /// </summary>
        byte[] Key { get; set; }
        byte[] IV { get; set; }
    }

    /// <summary>
    /// Правило подсчёта лицензий.
    /// </summary>
    public enum LicenseRule
    {
        /// <summary>
        /// Default is 0, so an unset AppLicensesRule.Rule selects Default.
        /// </summary>
        Default = 0,
        IP1license = 1,
        MacAddrTS1license = 2,
        IPAddrTS1license = 3,
    }

    /// <summary>
    /// Раздел памяти криптобокса.
    /// </summary>
    public enum RAMType
    {
        /// <summary>
        /// No member is 0, so default(RAMType) names no memory area.
        /// </summary>
        RAM1 = 1,
        RAM2 = 2,
        RAM3 = 3,
    }

    /// <summary>
    /// Тип внутреннего RSA ключа криптобокса.
    /// </summary>
    public enum RSAKeyType
    {
        InternalDistrPubl = 1,
        InternalClientPriv = 2,
    }
}
