/*
 * Memory areas, password hashes and network licences. Memory sends its bytes as data with the
 * offset as parameter, and reads a range back by size and offset. The hash objects send their text
 * as zero-terminated UTF-8 for the box to keep or check. NetLicense packs a rule and a licence
 * count into a native struct, which it sends as data on Set and reads back on Get.
 */
using System;
using System.Runtime.Serialization;
using QuareLor.BellatraInternal.Network;
using QuareLor.BellatraInternal.Network.Protocol.NativeStructs;
using QuareLor.CBIOS;

namespace QuareLor.DO
{
    ///<summary>DataObject: protected memory area of Size bytes</summary>
    [DataContract]
    internal class Memory : DataObject, IMemory
    {
        internal Memory() : base(DOType.Memory)
        {
        }

        /// <summary>
        /// Serialized with the object; the Get overload without arguments reads this many bytes
        /// from offset 0, so it reads nothing while Size is still 0.
        /// </summary>
        [DataMember]
        public Int32 Size { get; set; }

        public void Set(Byte[] data)
        {
            Set(data, 0);
        }

        public void Set(Byte[] data, Int32 offset)
        {
            Set(data, offset, (Byte[]) null);
        }

        public void Set(Byte[] data, Int32 offset, Byte[] password)
        {
            // The offset goes as the parameter beside the data: Set(data, 16) sends data with
            // parameter 16.
            Operation(DOOperationType.Set, data, offset, password);
        }

        public void Set(Byte[] data, Int32 offset, String password)
        {
            Set(data, offset, Pw(password));
        }

        public Byte[] Get()
        {
            // The whole area is read as Size bytes starting at offset 0.
            return Get(Size, 0);
        }

        public Byte[] Get(Int32 size, Int32 offset)
        {
            return Get(size, offset, (Byte[]) null);
        }

        public Byte[] Get(Int32 size, Int32 offset, Byte[] password)
        {
            // size is a local copy here, so any change DOGet makes to it by reference does not
            // reach the caller.
            return Get(ref size, offset, password);
        }

        public Byte[] Get(Int32 size, Int32 offset, String password)
        {
            return Get(size, offset, Pw(password));
        }
    }

    ///<summary>Base of the password hashes: the text goes to the box, which keeps its hash</summary>
    [DataContract]
    internal abstract class HashDataObject : DataObject
    {
        protected HashDataObject(DOType type) : base(type)
        {
        }

        /// <summary>
        /// new hides DataObject.Verify(String), which treats its string as a password; here the
        /// string is the value to verify, and it is sent without a password.
        /// </summary>
        public new void Verify(String value)
        {
            Verify(value, (Byte[]) null);
        }

        public void Verify(String value, Byte[] password)
        {
            // The text goes as data with parameter 0, so Verify("abc") sends four bytes.
            Operation(DOOperationType.Verify, Text(value), 0, password);
        }

        public void Verify(String value, String password)
        {
            Verify(value, Pw(password));
        }
    }

    ///<summary>DataObject: password hash, set with a password</summary>
    [DataContract]
    internal class PasswordHash : HashDataObject, IPasswordHash
    {
        internal PasswordHash() : base(DOType.PasswordHash)
        {
        }

        public void Set(String value)
        {
            Set(value, (Byte[]) null);
        }

        public void Set(String value, Byte[] password)
        {
            // The text goes as zero-terminated UTF-8 data with parameter 0, the same form that
            // Verify sends.
            Operation(DOOperationType.Set, Text(value), 0, password);
        }

        public void Set(String value, String password)
        {
            Set(value, Pw(password));
        }
    }

    ///<summary>CryptoDataObject: password hash; Set carries text and signature</summary>
    [DataContract]
    internal class CryptoPasswordHash : HashDataObject, ICryptoPasswordHash
    {
        internal CryptoPasswordHash() : base(DOType.CryptoPasswordHash)
        {
        }

        public void Set(String value, Byte[] signature)
        {
            Set(value, signature, (Byte[]) null);
        }

        public void Set(String value, Byte[] signature, Byte[] password)
        {
            // The data is the zero-terminated text followed by the signature.
            Operation(DOOperationType.Set, NativeConvert.Join(Text(value), signature), 0, password);
        }

        public void Set(String value, Byte[] signature, String password)
        {
            Set(value, signature, Pw(password));
        }
    }

    ///<summary>DataObject: network licences of the application</summary>
    [DataContract]
    internal class NetLicense : DOIntPartialBase, INetLicense
    {
        internal NetLicense() : base(DOType.NetLicense)
        {
        }

        public void Set(AppLicensesRule ruleAppLic, Byte[] adminPassword)
        {
            // Rule and licence count are packed into the native struct and sent as data with
            // parameter 0, instead of the number parameter that the inherited Set(Int32, ...)
            // uses.
            Operation(DOOperationType.Set, NativeConvert.ToBytes(new NCBIOS_AppLicences_OUT
            {
                pdwRuleid = (UInt32) ruleAppLic.Rule,
                pdwNetLic = (UInt32) ruleAppLic.LicensesCount
            }), 0, adminPassword);
        }

        public void Set(AppLicensesRule ruleAppLic, String adminPassword)
        {
            Set(ruleAppLic, Pw(adminPassword));
        }

        public AppLicensesRule Get()
        {
            // The inherited Value and Get(Byte[]) still read one Int32; this overload reads the
            // whole struct without a password and casts both fields back.
            var o = Get<NCBIOS_AppLicences_OUT>(0);
            return new AppLicensesRule { LicensesCount = (Int32) o.pdwNetLic, Rule = (LicenseRule) o.pdwRuleid };
        }
    }
}
