/*
 * Declares protected data objects: typed regions of cryptobox memory, each placed by IDataObject's
 * Ram and Offset, with their kind given by DOType. Capabilities are split into small interfaces
 * (set, clear, increment, decrement, unlimited, verify), and each object interface combines the
 * ones it needs. Crypto variants use ICDO interfaces, whose set, increment and unlimited calls
 * take a signature. Plain variants use IDO interfaces with no signature, and decrements take no
 * signature in either family. Password-bearing calls again come as a byte[] form, which is the
 * Windows Runtime default overload, and a string form.
 */
namespace QuareLor.DO
{
    using System;
    using System.Runtime.InteropServices.WindowsRuntime;
    using System.Security.Cryptography;
    using QuareLor.CBIOS;
    using QuareLor.BellatraInternal;

    /// <summary>
    /// Состояние привязки.
    /// </summary>
    public enum BindingStatus
    {
        /// <summary>
        /// Unbound is 0, so a default-initialised value reads as unbound.
        /// </summary>
        Unbound = 0,
        Bound = 1,
        Activated = 2,
    }

    internal enum DOFlags
    {
        None = 0,
        BindLocal = 1,
    }

    internal enum DOOperationType
    {
        /// <summary>
        /// Set, Inc, Dec, Clear, Unlimited and Verify are numbered 1 to 6 and share names with the
        /// capability interfaces, while SignUnlimited stands apart at 17.
        /// </summary>
        Set = 1,
        Inc = 2,
        Dec = 3,
        Clear = 4,
        Unlimited = 5,
        Verify = 6,
        SignUnlimited = 17,
    }

    /// <summary>
    /// Тип защищённого раздела.
    /// </summary>
    public enum DOType
    {
        /// <summary>
        /// For kinds 0 to 9 and for 11 and 12, each Crypto variant sits one below its plain form,
        /// for example CryptoCounter 8 and Counter 9. Bindings and geo licenses list both Crypto
        /// forms first (14, 15 and 18, 19), then the plain forms. Memory 10 and NetLicense 13 have
        /// no Crypto form.
        /// </summary>
        CryptoExpirationDateTime = 0,
        ExpirationDateAndTime = 1,
        CryptoExpirationDateRelative = 2,
        ExpirationDateRelative = 3,
        CryptoNumberOfDays = 4,
        NumberOfDays = 5,
        CryptoTimeAllowed = 6,
        TimeAllowed = 7,
        CryptoCounter = 8,
        Counter = 9,
        Memory = 10,
        CryptoPasswordHash = 11,
        PasswordHash = 12,
        NetLicense = 13,
        CryptoClientBinding = 14,
        CryptoServerBinding = 15,
        ClientBinding = 16,
        ServerBinding = 17,
        CryptoClientGeoLicense = 18,
        CryptoServerGeoLicense = 19,
        ClientGeoLicense = 20,
        ServerGeoLicense = 21,
    }

    /// <summary>
    /// Ошибки защищённых разделов.
    /// </summary>
    public enum DoErrors
    {
        /// <summary>
        /// The codes are not contiguous: 68 to 70, then 74 and 76.
        /// </summary>
        CorruptedData = 68,
        ModifiedData = 69,
        Expired = 70,
        NoUsageCounter = 74,
        HashError = 76,
    }

    /// <summary>
    /// Географические координаты.
    /// </summary>
    public struct GeoData
    {
        /// <summary>
        /// Both geo license interfaces store a GeoData through Set and return one from Get.
        /// </summary>
        public double latitude;
        public double longitude;
        public double errorRadius;
    }

    /// <summary>
    /// Состояние географической привязки.
    /// </summary>
    public struct GeoStatusData
    {
        /// <summary>
        /// GetStatus on both geo license interfaces returns this struct. status reuses the binding
        /// states, and timestamp keeps its UTC offset.
        /// </summary>
        public BindingStatus status;
        public bool isNeedToBind;
        public DateTimeOffset timestamp;
    }

    public interface IBinding : IDataObject, IDOSettable, IDOClearable, IDOVerifiable
    {
        /// <summary>
        /// GetStatus reports a BindingStatus. GenerateActivation returns a byte array, and Activate
        /// takes one.
        /// </summary>
        BindingStatus GetStatus();
        void Bind();
        byte[] GenerateActivation();
        void Activate( [ReadOnlyArray] byte[] activation );
    }

    public interface ICDOIncrementable
    {
        /// <summary>
        /// Takes only a signature, with no amount, unlike ICDOIntBase.Inc(int, signature).
        /// </summary>
        void Inc( [ReadOnlyArray] byte[] signature );
        [DefaultOverload]
        void Inc( [ReadOnlyArray] byte[] signature, [ReadOnlyArray] byte[] password );
        void Inc( [ReadOnlyArray] byte[] signature, string password );
    }

    public interface ICDOIntBase : IDataObject, IDOClearable, ICDOUnlimitable
    {
        /// <summary>
        /// Value is read-only here. Changes go through Set and Inc, which require a signature, or
        /// through Dec, which does not.
        /// </summary>
        int Value { get; }
        void Set( int value, [ReadOnlyArray] byte[] signature );
        [DefaultOverload]
        void Set( int value, [ReadOnlyArray] byte[] signature, [ReadOnlyArray] byte[] password );
        void Set( int value, [ReadOnlyArray] byte[] signature, string password );
        [DefaultOverload]
        int Get( [ReadOnlyArray] byte[] password );
        int Get( string password );
        void Inc( int value, [ReadOnlyArray] byte[] signature );
        [DefaultOverload]
        void Inc( int value, [ReadOnlyArray] byte[] signature, [ReadOnlyArray] byte[] password );
        void Inc( int value, [ReadOnlyArray] byte[] signature, string password );
        void Dec( int value );
        [DefaultOverload]
        void Dec( int value, [ReadOnlyArray] byte[] password );
        void Dec( int value, string password );
    }

    public interface ICDOSettable
    {
        /// <summary>
        /// The Crypto counterpart of IDOSettable: every Set form carries a signature.
        /// </summary>
        void Set( [ReadOnlyArray] byte[] signature );
        [DefaultOverload]
        void Set( [ReadOnlyArray] byte[] signature, [ReadOnlyArray] byte[] password );
        void Set( [ReadOnlyArray] byte[] signature, string password );
    }

    public interface ICDOSignature
    {
        /// <summary>
        /// This two-argument form has no value parameter. The three-argument forms take the value
        /// as object, plus the box name and a key in either of two representations.
        /// </summary>
        byte[] Create( int boxName, IBellatraRsaKey rsaKeyPair );
        /// <summary>
        /// value is typed as object so one method serves every Crypto type. DefaultOverload picks
        /// the RSAParameters form over the IBellatraRsaKey form of equal arity.
        /// </summary>
        [DefaultOverload]
        [return: ReturnValueName("Value")]
        byte[] Create( object value, int boxName, RSAParameters rsaKeyPair );
        [return: ReturnValueName("Value")]
        byte[] Create( object value, int boxName, IBellatraRsaKey rsaKeyPair );
    }

    public interface ICDOUnlimitable
    {
        void Unlimited( [ReadOnlyArray] byte[] signature );
        [DefaultOverload]
        void Unlimited( [ReadOnlyArray] byte[] signature, [ReadOnlyArray] byte[] password );
        void Unlimited( [ReadOnlyArray] byte[] signature, string password );
    }

    public interface ICryptoBinding : IDataObject, ICDOSettable, IDOClearable, IDOVerifiable
    {
        /// <summary>
        /// Its members match IBinding; the only difference is ICDOSettable in place of IDOSettable,
        /// so Set needs a signature.
        /// </summary>
        BindingStatus GetStatus();
        void Bind();
        byte[] GenerateActivation();
        void Activate( [ReadOnlyArray] byte[] activation );
    }

    public interface ICryptoExpirationDateTime : ICDOBase, IDataObject, IDOClearable, ICDOUnlimitable, ICDOIncrementable, IDODecrementable, IDOVerifiable
    {
        /// <summary>
        /// ExpirationTime is read-only here, unlike in IExpirationDateAndTime. Set and Inc need a
        /// signature, while Dec takes none.
        /// </summary>
        DateTimeOffset ExpirationTime { get; }
        TimeSpan TimeLeft { get; }
        void Set( DateTimeOffset expirationTime, [ReadOnlyArray] byte[] signature );
        [DefaultOverload]
        void Set( DateTimeOffset expirationTime, [ReadOnlyArray] byte[] signature, [ReadOnlyArray] byte[] password );
        void Set( DateTimeOffset expirationTime, [ReadOnlyArray] byte[] signature, string password );
        [DefaultOverload]
        DateTimeOffset Get( [ReadOnlyArray] byte[] password );
        DateTimeOffset Get( string password );
        void Inc( TimeSpan time, [ReadOnlyArray] byte[] signature );
        [DefaultOverload]
        void Inc( TimeSpan time, [ReadOnlyArray] byte[] signature, [ReadOnlyArray] byte[] password );
        void Inc( TimeSpan time, [ReadOnlyArray] byte[] signature, string password );
        void Dec( TimeSpan time );
        [DefaultOverload]
        void Dec( TimeSpan time, [ReadOnlyArray] byte[] password );
        void Dec( TimeSpan time, string password );
    }

    /// <summary>
    /// Set(GeoData, signature) sits beside the signature-only Set inherited from ICDOSettable. Get
    /// here takes no timeout, unlike IGeoLicense.Get.
    /// </summary>
    public interface ICryptoGeoLicense : IDataObject, ICDOSettable, IDOVerifiable
    {
        void Set( GeoData geoData, [ReadOnlyArray] byte[] signature );
        GeoStatusData GetStatus();
        GeoData Get();
        void Bind();
    }

    /// <summary>
    /// Set takes the value with a signature. Verify takes a value and an optional password and
    /// returns nothing. No Clear is offered.
    /// </summary>
    public interface ICryptoPasswordHash : IDataObject
    {
        void Set( string value, [ReadOnlyArray] byte[] signature );
        [DefaultOverload]
        void Set( string value, [ReadOnlyArray] byte[] signature, [ReadOnlyArray] byte[] password );
        void Set( string value, [ReadOnlyArray] byte[] signature, string password );
        void Verify( string value );
        [DefaultOverload]
        void Verify( string value, [ReadOnlyArray] byte[] password );
        void Verify( string value, string password );
    }

    public interface ICryptoTimeAllowed : ICDOIntBase, IDataObject, IDOClearable, ICDOUnlimitable
    {
        /// <summary>
        /// Verify checks against an int value and returns void. Set, Inc and Dec come from
        /// ICDOIntBase.
        /// </summary>
        void Verify( int value );
        [DefaultOverload]
        void Verify( int value, [ReadOnlyArray] byte[] password );
        void Verify( int value, string password );
    }

    public interface IDOClearable
    {
        /// <summary>
        /// Each capability interface follows the same trio: no password, a byte[] password marked
        /// DefaultOverload, and a string password.
        /// </summary>
        void Clear();
        [DefaultOverload]
        void Clear( [ReadOnlyArray] byte[] password );
        void Clear( string password );
    }

    public interface IDODecrementable
    {
        void Dec();
        [DefaultOverload]
        void Dec( [ReadOnlyArray] byte[] password );
        void Dec( string password );
    }

    public interface IDOIncrementable
    {
        void Inc();
        [DefaultOverload]
        void Inc( [ReadOnlyArray] byte[] password );
        void Inc( string password );
    }

    public interface IDOIntPartialBase : IDOPartialBase, IDataObject, IDOClearable, IDOUnlimitable
    {
        /// <summary>
        /// Unlike ICDOIntBase, Value is settable here, and Set, Inc and Dec take no signature.
        /// </summary>
        int Value { get; set; }
        [DefaultOverload]
        void Set( int value, [ReadOnlyArray] byte[] password );
        void Set( int value, string password );
        [DefaultOverload]
        int Get( [ReadOnlyArray] byte[] password );
        int Get( string password );
        void Inc( int value );
        [DefaultOverload]
        void Inc( int value, [ReadOnlyArray] byte[] password );
        void Inc( int value, string password );
        void Dec( int value );
        [DefaultOverload]
        void Dec( int value, [ReadOnlyArray] byte[] password );
        void Dec( int value, string password );
    }

    public interface IDOSettable
    {
        void Set();
        [DefaultOverload]
        void Set( [ReadOnlyArray] byte[] password );
        void Set( string password );
    }

    public interface IDOUnlimitable
    {
        void Unlimited();
        [DefaultOverload]
        void Unlimited( [ReadOnlyArray] byte[] password );
        void Unlimited( string password );
    }

    public interface IDOVerifiable
    {
        void Verify();
        [DefaultOverload]
        void Verify( [ReadOnlyArray] byte[] password );
        void Verify( string password );
    }

    /// <summary>
    /// Защищённый раздел памяти криптобокса.
    /// </summary>
    public interface IDataObject
    {
        /// <summary>
        /// Type is read-only, while Ram and Offset are settable, so the caller chooses where in box
        /// memory the object sits.
        /// </summary>
        DOType Type { get; }
        RAMType Ram { get; set; }
        int Offset { get; set; }
    }

    public interface IExpirationDateAndTime : IDOBase, IDOPartialBase, IDataObject, IDOClearable, IDOUnlimitable, IDOIncrementable, IDODecrementable, IDOVerifiable
    {
        /// <summary>
        /// ExpirationTime is settable. Time shifts go through Inc and Dec with a TimeSpan, and the
        /// parameterless Inc and Dec come from the inherited interfaces.
        /// </summary>
        DateTimeOffset ExpirationTime { get; set; }
        TimeSpan TimeLeft { get; }
        [DefaultOverload]
        void Set( DateTimeOffset expirationTime, [ReadOnlyArray] byte[] password );
        void Set( DateTimeOffset expirationTime, string password );
        [DefaultOverload]
        DateTimeOffset Get( [ReadOnlyArray] byte[] password );
        DateTimeOffset Get( string password );
        void Inc( TimeSpan time );
        [DefaultOverload]
        void Inc( TimeSpan time, [ReadOnlyArray] byte[] password );
        void Inc( TimeSpan time, string password );
        void Dec( TimeSpan time );
        [DefaultOverload]
        void Dec( TimeSpan time, [ReadOnlyArray] byte[] password );
        void Dec( TimeSpan time, string password );
    }

    public interface IGeoLicense : IDataObject, IDOSettable, IDOClearable, IDOVerifiable
    {
        void Set( GeoData geoData );
        GeoStatusData GetStatus();
        /// <summary>
        /// Get takes a timeout in milliseconds, which the Crypto variant's Get lacks.
        /// </summary>
        GeoData Get( int millisecondsTimeout );
        void Bind();
    }

    public interface IMemory : IDataObject
    {
        /// <summary>
        /// Get(size, offset) puts size first, while Set(data, offset) and ICryptobox.ReadRAM(ram,
        /// offset, size) put offset before size.
        /// </summary>
        int Size { get; set; }
        void Set( [ReadOnlyArray] byte[] data );
        void Set( [ReadOnlyArray] byte[] data, int offset );
        [DefaultOverload]
        void Set( [ReadOnlyArray] byte[] data, int offset, [ReadOnlyArray] byte[] password );
        void Set( [ReadOnlyArray] byte[] data, int offset, string password );
        byte[] Get();
        byte[] Get( int size, int offset );
        [DefaultOverload]
        byte[] Get( int size, int offset, [ReadOnlyArray] byte[] password );
        byte[] Get( int size, int offset, string password );
    }

    /// <summary>
    /// Set and Get exchange the same AppLicensesRule as ICryptobox.SetAppLicenses and
    /// GetAppLicenses. Set names its password parameter as the admin password.
    /// </summary>
    public interface INetLicense : IDOIntPartialBase, IDOPartialBase, IDataObject, IDOClearable, IDOUnlimitable, IDOIncrementable, IDODecrementable
    {
        [DefaultOverload]
        void Set( AppLicensesRule ruleAppLic, [ReadOnlyArray] byte[] adminPassword );
        void Set( AppLicensesRule ruleAppLic, string adminPassword );
        AppLicensesRule Get();
    }
}
