/*
 * Holds where a data object lies in box memory and turns each public call into one request to the
 * box manager of the connected box. Every overload ends in Operation, which sends an operation
 * type, optional data, a number parameter and an optional password, or in Get, which reads bytes
 * back. Both need Box to be set first, which Partition does when it connects. Overloads with a
 * string password convert it with Pw, and those without one pass null. PlainDataObject and
 * CryptoDataObject add Set, Inc and Unlimited, and differ in whether a signature travels as data.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using QuareLor.BellatraInternal.Network;
using QuareLor.CBIOS;

namespace QuareLor.DO
{
    ///<summary>
    /// Base of all data objects: where the object lies in box memory, and the requests of the
    /// box manager (DOOperation, DOGet) once a partition has connected it to a box.
    ///</summary>
    [DataContract]
    internal abstract class DataObject : IDataObject
    {
        /// <summary>
        /// Only _type, Ram, Offset and Flags are serialized; ID and Box are not, so a loaded object
        /// has to be connected again before any request.
        /// </summary>
        [DataMember]
        private DOType _type;

        protected DataObject(DOType type)
        {
            _type = type;
            // Objects start in RAM1 unless the caller sets Ram; a deserialized object takes the
            // stored value instead, since DataContractSerializer does not run this constructor.
            Ram = RAMType.RAM1;
        }

        public DOType Type { get { return _type; } }

        [DataMember]
        public RAMType Ram { get; set; }

        [DataMember]
        public Int32 Offset { get; set; }

        [DataMember]
        internal DOFlags Flags { get; set; }

        /// <summary>Id of the reference in the box, given by the partition.</summary>
        internal Int32 ID { get; set; }

        /// <summary>Box of the connected partition, null while not connected.</summary>
        internal Cryptobox Box { get; set; }

        /// <summary>
        /// Every request reads the box through this property, so calling any operation before the
        /// partition connects, or after it disconnects, throws BellatraException instead of
        /// reaching the manager.
        /// </summary>
        private Cryptobox Connected
        {
            get
            {
                if (Box == null)
                    throw new BellatraException("The data object is not connected to a box");
                return Box;
            }
        }

        internal void Operation(DOOperationType operation, Byte[] data, Int32 parameter, Byte[] password = null)
        {
            // The operation enum goes as its Int32 value, together with the ID the partition gave
            // this object when it created the reference.
            Connected.CryptoboxManager.DOOperation(Connected, ID, (Int32) operation, data, parameter, password);
        }

        /// <summary>
        /// size is handed to DOGet by reference, so callers pass the number of bytes they want
        /// read.
        /// </summary>
        internal Byte[] Get(ref Int32 size, Int32 parameter, Byte[] password = null)
        {
            return Connected.CryptoboxManager.DOGet(Connected, ID, ref size, parameter, password);
        }

        internal T Get<T>(Int32 parameter, Byte[] password = null) where T : struct
        {
            // Requests exactly as many bytes as the native layout of T takes and converts them
            // starting at offset 0.
            var size = NativeConvert.SizeOf<T>();
            return NativeConvert.FromBytes<T>(Get(ref size, parameter, password), 0);
        }

        public void Clear()
        {
            // The cast picks the Byte[] overload; a bare null would be ambiguous between the
            // Byte[] and String overloads and would not compile.
            Clear((Byte[]) null);
        }

        public void Clear(Byte[] password)
        {
            Operation(DOOperationType.Clear, null, 0, password);
        }

        public void Clear(String password)
        {
            Clear(Pw(password));
        }

        public void Verify()
        {
            Verify((Byte[]) null);
        }

        public void Verify(Byte[] password)
        {
            Operation(DOOperationType.Verify, null, 0, password);
        }

        public void Verify(String password)
        {
            Verify(Pw(password));
        }

        /// <summary>Without a value the object takes its own step (a binding binds).</summary>
        public void Inc()
        {
            // Sends no data, no password and parameter 0.
            Operation(DOOperationType.Inc, null, 0);
        }

        public void Dec()
        {
            Dec((Byte[]) null);
        }

        public void Dec(Byte[] password)
        {
            Operation(DOOperationType.Dec, null, 0, password);
        }

        public void Dec(String password)
        {
            Dec(Pw(password));
        }

        public void Dec(Int32 value)
        {
            // Dec() sends 0 as the parameter; this form sends the given amount instead.
            Dec(value, (Byte[]) null);
        }

        public void Dec(Int32 value, Byte[] password)
        {
            Operation(DOOperationType.Dec, null, value, password);
        }

        public void Dec(Int32 value, String password)
        {
            Dec(value, Pw(password));
        }

        public void Dec(TimeSpan time)
        {
            // Time spans reach the box as a number of seconds in the same parameter that
            // Dec(Int32) uses.
            Dec(Seconds(time), (Byte[]) null);
        }

        public void Dec(TimeSpan time, Byte[] password)
        {
            Dec(Seconds(time), password);
        }

        public void Dec(TimeSpan time, String password)
        {
            Dec(Seconds(time), Pw(password));
        }

        public void Verify(Int32 value)
        {
            Verify(value, (Byte[]) null);
        }

        public void Verify(Int32 value, Byte[] password)
        {
            // The value goes as the parameter; Verify() without one sends 0.
            Operation(DOOperationType.Verify, null, value, password);
        }

        public void Verify(Int32 value, String password)
        {
            Verify(value, Pw(password));
        }

        #region Helpers

        internal static Byte[] Pw(String password)
        {
            // All string-password overloads go through here, so they and their Byte[] twins reach
            // the box in the same form.
            return Cryptobox.GetPasswBytes(password);
        }

        /// <summary>Dates go to the box as 32-bit seconds since 1970 (UTC).</summary>
        internal static Int32 Time32(DateTimeOffset time)
        {
            // ToUnixTimeSeconds returns a long; the cast to Int32 keeps only its low 32 bits.
            return (Int32) time.ToUnixTimeSeconds();
        }

        internal static DateTimeOffset FromTime32(Int32 time)
        {
            // The cast to UInt32 reads the stored value as unsigned, so an Int32 of -1 becomes
            // 4294967295 seconds rather than a time before 1970.
            return DateTimeOffset.FromUnixTimeSeconds((UInt32) time);
        }

        internal static Int32 Seconds(TimeSpan time)
        {
            // Fractions are dropped, so 90.7 seconds become 90.
            return (Int32) time.TotalSeconds;
        }

        /// <summary>Time until expiration, measured on the clock of the box server.</summary>
        internal TimeSpan Left(DateTimeOffset expiration)
        {
            // Subtracts the server time from the manager, not the local clock, so the result turns
            // negative once the expiration has passed.
            return expiration - Connected.CryptoboxManager.GetServerTime(Connected);
        }

        /// <summary>Text as UTF-8 with a closing zero.</summary>
        internal static Byte[] Text(String value)
        {
            // The zero is appended before encoding, so "abc" becomes four bytes: three letters and
            // a closing zero byte.
            return Encoding.UTF8.GetBytes(value + "\0");
        }

        #endregion Helpers
    }

    ///<summary>
    /// Plain data objects: changes need a password only.
    ///</summary>
    [DataContract]
    internal abstract class PlainDataObject : DataObject
    {
        protected PlainDataObject(DOType type) : base(type)
        {
        }

        public void Set()
        {
            Set((Byte[]) null);
        }

        public void Set(Byte[] password)
        {
            // Without a value, Set sends parameter 0 and no data; subclasses add Set overloads
            // that carry their value.
            Operation(DOOperationType.Set, null, 0, password);
        }

        public void Set(String password)
        {
            Set(Pw(password));
        }

        public void Inc(Byte[] password)
        {
            // Unlike DataObject.Inc(), which sends parameter 0, this form sends 1.
            Operation(DOOperationType.Inc, null, 1, password);
        }

        public void Inc(String password)
        {
            Inc(Pw(password));
        }

        public void Unlimited()
        {
            Unlimited((Byte[]) null);
        }

        public void Unlimited(Byte[] password)
        {
            Operation(DOOperationType.Unlimited, null, 0, password);
        }

        public void Unlimited(String password)
        {
            Unlimited(Pw(password));
        }
    }

    ///<summary>
    /// Crypto data objects: Set, Inc and Unlimited carry a signature made by CDOSignature.
    ///</summary>
    [DataContract]
    internal abstract class CryptoDataObject : DataObject, ICDOBase
    {
        protected CryptoDataObject(DOType type) : base(type)
        {
        }

        public void Set(Byte[] signature)
        {
            Set(signature, (Byte[]) null);
        }

        public void Set(Byte[] signature, Byte[] password)
        {
            // The signature goes as the data of the request and the parameter stays 0; subclasses
            // put their value into the parameter.
            Operation(DOOperationType.Set, signature, 0, password);
        }

        public void Set(Byte[] signature, String password)
        {
            Set(signature, Pw(password));
        }

        public void Inc(Byte[] signature)
        {
            Inc(signature, (Byte[]) null);
        }

        public void Inc(Byte[] signature, Byte[] password)
        {
            // Same layout as Set: the signature goes as data and the parameter is 0.
            Operation(DOOperationType.Inc, signature, 0, password);
        }

        public void Inc(Byte[] signature, String password)
        {
            Inc(signature, Pw(password));
        }

        public void Unlimited(Byte[] signature)
        {
            Unlimited(signature, (Byte[]) null);
        }

        public void Unlimited(Byte[] signature, Byte[] password)
        {
            // Sends SignUnlimited rather than the Unlimited operation type that PlainDataObject
            // uses.
            Operation(DOOperationType.SignUnlimited, signature, 0, password);
        }

        public void Unlimited(Byte[] signature, String password)
        {
            Unlimited(signature, Pw(password));
        }
    }
}
