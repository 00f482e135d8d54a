/*
 * Number-valued data objects: plain ones changed with a password, and crypto ones whose Set and
 * Inc carry a signature. The number always travels as the parameter of the operation and is read
 * back as an Int32 with Get<Int32>(0, password). The concrete classes only choose their DOType.
 * NumberOfDays and CryptoNumberOfDays keep a protected constructor so that a subclass can give its
 * own type.
 */
using System;
using System.Runtime.Serialization;

namespace QuareLor.DO
{
    ///<summary>
    /// Plain data object holding one number: the value goes as parameter of the operation.
    ///</summary>
    [DataContract]
    internal abstract class DOIntPartialBase : PlainDataObject, IDOIntPartialBase
    {
        protected DOIntPartialBase(DOType type) : base(type)
        {
        }

        public Int32 Value
        {
            // The property works without a password; a protected object needs the Get and Set
            // overloads that take one.
            get { return Get((Byte[]) null); }
            set { Set(value, (Byte[]) null); }
        }

        public void Set(Int32 value, Byte[] password)
        {
            // No data is sent: Set(30, pw) sends parameter 30 with the password.
            Operation(DOOperationType.Set, null, value, password);
        }

        public void Set(Int32 value, String password)
        {
            Set(value, Pw(password));
        }

        /// <summary>
        /// Virtual so that a subclass can change how the number is read; Value and Get(String) both
        /// go through it.
        /// </summary>
        public virtual Int32 Get(Byte[] password)
        {
            return Get<Int32>(0, password);
        }

        public Int32 Get(String password)
        {
            return Get(Pw(password));
        }

        public void Inc(Int32 value)
        {
            Inc(value, (Byte[]) null);
        }

        public void Inc(Int32 value, Byte[] password)
        {
            // The amount to add goes as the parameter; the inherited Dec(Int32) sends its amount
            // the same way.
            Operation(DOOperationType.Inc, null, value, password);
        }

        public void Inc(Int32 value, String password)
        {
            Inc(value, Pw(password));
        }
    }

    ///<summary>
    /// Crypto data object holding one number: Set and Inc need a signature, Dec a password only.
    ///</summary>
    [DataContract]
    internal abstract class CDOIntBase : CryptoDataObject, ICDOIntBase
    {
        protected CDOIntBase(DOType type) : base(type)
        {
        }

        public Int32 Value
        {
            // Read-only, because every change of a crypto number needs a signature.
            get { return Get((Byte[]) null); }
        }

        public void Set(Int32 value, Byte[] signature)
        {
            Set(value, signature, (Byte[]) null);
        }

        public void Set(Int32 value, Byte[] signature, Byte[] password)
        {
            // The signature goes as data and the number as parameter, so Set(30, sig) sends sig
            // and 30.
            Operation(DOOperationType.Set, signature, value, password);
        }

        public void Set(Int32 value, Byte[] signature, String password)
        {
            Set(value, signature, Pw(password));
        }

        /// <summary>
        /// Virtual like the plain Get; Value and Get(String) both read through it.
        /// </summary>
        public virtual Int32 Get(Byte[] password)
        {
            return Get<Int32>(0, password);
        }

        public Int32 Get(String password)
        {
            return Get(Pw(password));
        }

        public void Inc(Int32 value, Byte[] signature)
        {
            Inc(value, signature, (Byte[]) null);
        }

        public void Inc(Int32 value, Byte[] signature, Byte[] password)
        {
            // The signature goes as data and the amount as parameter; Dec, inherited from
            // DataObject, needs no signature.
            Operation(DOOperationType.Inc, signature, value, password);
        }

        public void Inc(Int32 value, Byte[] signature, String password)
        {
            Inc(value, signature, Pw(password));
        }
    }

    ///<summary>DataObject: number of days of use</summary>
    [DataContract]
    internal class NumberOfDays : DOIntPartialBase
    {
        internal NumberOfDays() : base(DOType.NumberOfDays)
        {
        }

        /// <summary>
        /// Lets ExpirationDateRelative reuse this class under its own DOType.
        /// </summary>
        protected NumberOfDays(DOType type) : base(type)
        {
        }
    }

    ///<summary>DataObject: expiration a number of days after first use</summary>
    [DataContract]
    internal class ExpirationDateRelative : NumberOfDays
    {
        internal ExpirationDateRelative() : base(DOType.ExpirationDateRelative)
        {
        }
    }

    ///<summary>DataObject: use counter</summary>
    [DataContract]
    internal class Counter : DOIntPartialBase
    {
        internal Counter() : base(DOType.Counter)
        {
        }
    }

    ///<summary>DataObject: amount of time allowed</summary>
    [DataContract]
    internal class TimeAllowed : DOIntPartialBase, ITimeAllowed
    {
        internal TimeAllowed() : base(DOType.TimeAllowed)
        {
        }
    }

    ///<summary>CryptoDataObject: number of days of use</summary>
    [DataContract]
    internal class CryptoNumberOfDays : CDOIntBase
    {
        internal CryptoNumberOfDays() : base(DOType.CryptoNumberOfDays)
        {
        }

        /// <summary>
        /// Lets a subclass pass its own DOType, as NumberOfDays does for ExpirationDateRelative.
        /// </summary>
        protected CryptoNumberOfDays(DOType type) : base(type)
        {
        }
    }

    ///<summary>CryptoDataObject: amount of time allowed</summary>
    [DataContract]
    internal class CryptoTimeAllowed : CDOIntBase, ICryptoTimeAllowed
    {
        internal CryptoTimeAllowed() : base(DOType.CryptoTimeAllowed)
        {
        }
    }
}
