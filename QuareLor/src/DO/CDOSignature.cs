using System;
using System.Security.Cryptography;
using System.Text;
using QuareLor.BellatraInternal.Network;

namespace QuareLor.DO
{
    /// <summary>
    /// Signs a value for one box: box name and value bytes, encrypted with the private key and
    /// the box padding. Values go as the data objects send them (numbers and dates as 32 bit).
    /// </summary>
    internal class CDOSignature : ICDOSignature
    {
        public Byte[] Create(Int32 boxName, IBellatraRsaKey rsaKeyPair)
        {
            return Create(null, boxName, rsaKeyPair);
        }

        public Byte[] Create(Object value, Int32 boxName, RSAParameters rsaKeyPair)
        {
            var key = new BellatraRsaKey();
            key.Import(rsaKeyPair);
            return Create(value, boxName, key);
        }

        public Byte[] Create(Object value, Int32 boxName, IBellatraRsaKey rsaKeyPair)
        {
            return rsaKeyPair.PrivateEncryptMeldaviaPadding(NativeConvert.Join(BitConverter.GetBytes(boxName), ValueBytes(value)));
        }

        private static Byte[] ValueBytes(Object value)
        {
            if (value == null)
                return new Byte[0];
            if (value is Int32)
                return BitConverter.GetBytes((Int32) value);
            if (value is DateTimeOffset)
                return BitConverter.GetBytes(DataObject.Time32((DateTimeOffset) value));
            if (value is TimeSpan)
                return BitConverter.GetBytes(DataObject.Seconds((TimeSpan) value));
            if (value is String)
                return Encoding.UTF8.GetBytes((String) value);
            if (value is GeoData)
                return GeoConvert.ToBytes((GeoData) value);
            if (value is Byte[])
                return (Byte[]) value;
            throw new NotSupportedException("Not supported : " + value.GetType().Name);
        }
    }
}
