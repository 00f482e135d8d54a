/*
 * Two expiration data objects: a plain one changed with a password, and a crypto one whose Set and
 * Inc carry a signature. Both send the expiration as 32-bit Unix seconds in the parameter of Set.
 * They read it back as an Int32 converted with FromTime32, and measure the time left against the
 * server clock.
 */
using System;
using System.Runtime.Serialization;

namespace QuareLor.DO
{
    ///<summary>
    /// DataObject: expiration date and time; dates and time spans go as seconds.
    ///</summary>
    [DataContract]
    internal class ExpirationDateAndTime : PlainDataObject, IExpirationDateAndTime
    {
        internal ExpirationDateAndTime() : base(DOType.ExpirationDateAndTime)
        {
        }

        public DateTimeOffset ExpirationTime
        {
            // The property passes a null password; a protected object needs the Get overload that
            // takes a password.
            get { return Get((Byte[]) null); }
            set { Set(value, (Byte[]) null); }
        }

        public TimeSpan TimeLeft
        {
            // Reads the expiration from the box first and then the server time, so each access
            // makes two requests.
            get { return Left(ExpirationTime); }
        }

        public void Set(DateTimeOffset expirationTime, Byte[] password)
        {
            // The time goes as the parameter, and no data is sent.
            Operation(DOOperationType.Set, null, Time32(expirationTime), password);
        }

        public void Set(DateTimeOffset expirationTime, String password)
        {
            Set(expirationTime, Pw(password));
        }

        public DateTimeOffset Get(Byte[] password)
        {
            return FromTime32(Get<Int32>(0, password));
        }

        public DateTimeOffset Get(String password)
        {
            return Get(Pw(password));
        }

        public void Inc(TimeSpan time)
        {
            Inc(time, (Byte[]) null);
        }

        public void Inc(TimeSpan time, Byte[] password)
        {
            // Extends by whole seconds: an Inc of 1.5 hours sends 5400 as the parameter.
            Operation(DOOperationType.Inc, null, Seconds(time), password);
        }

        public void Inc(TimeSpan time, String password)
        {
            Inc(time, Pw(password));
        }
    }

    ///<summary>
    /// CryptoDataObject: expiration date and time; Set and Inc need a signature.
    ///</summary>
    [DataContract]
    internal class CryptoExpirationDateTime : CryptoDataObject, ICryptoExpirationDateTime
    {
        internal CryptoExpirationDateTime() : base(DOType.CryptoExpirationDateTime)
        {
        }

        public DateTimeOffset ExpirationTime
        {
            // Read-only, because every change of this object needs a signature.
            get { return Get((Byte[]) null); }
        }

        public TimeSpan TimeLeft
        {
            get { return Left(ExpirationTime); }
        }

        public void Set(DateTimeOffset expirationTime, Byte[] signature)
        {
            Set(expirationTime, signature, (Byte[]) null);
        }

        public void Set(DateTimeOffset expirationTime, Byte[] signature, Byte[] password)
        {
            // The signature goes as data and the time as the parameter, the same layout as the
            // plain Set apart from the data.
            Operation(DOOperationType.Set, signature, Time32(expirationTime), password);
        }

        public void Set(DateTimeOffset expirationTime, Byte[] signature, String password)
        {
            Set(expirationTime, signature, Pw(password));
        }

        public DateTimeOffset Get(Byte[] password)
        {
            return FromTime32(Get<Int32>(0, password));
        }

        public DateTimeOffset Get(String password)
        {
            return Get(Pw(password));
        }

        public void Inc(TimeSpan time, Byte[] signature)
        {
            Inc(time, signature, (Byte[]) null);
        }

        public void Inc(TimeSpan time, Byte[] signature, Byte[] password)
        {
            // The signature goes as data and the added seconds as the parameter, so 1.5 hours
            // sends 5400.
            Operation(DOOperationType.Inc, signature, Seconds(time), password);
        }

        public void Inc(TimeSpan time, Byte[] signature, String password)
        {
            Inc(time, signature, Pw(password));
        }
    }
}
