/*
 * Converts geo data between the managed GeoData and GeoStatusData types and the native structs of
 * the box, and gives the geo licences their Set, Get, GetStatus and Bind requests. Set sends the
 * position as a native struct, and the crypto form follows it with the signature. GetStatus and
 * Get read a native struct back through Get<T>. The client variants set BindLocal, which Partition
 * passes as flags when it creates the reference.
 */
using System;
using System.Runtime.Serialization;
using QuareLor.BellatraInternal.Network;
using QuareLor.BellatraInternal.Network.Protocol.NativeStructs;

namespace QuareLor.DO
{
    ///<summary>
    /// Geo data of the box server: the position it binds the licence to and the binding status.
    ///</summary>
    internal static class GeoConvert
    {
        internal static Byte[] ToBytes(GeoData geoData)
        {
            // Only latitude, longitude and error radius are copied; the struct is then turned into
            // its native bytes.
            return NativeConvert.ToBytes(new DO_GEO_DATA
            {
                latitude = geoData.latitude,
                longitude = geoData.longitude,
                errorRadius = geoData.errorRadius
            });
        }

        internal static GeoData ToGeo(DO_GEO_DATA data)
        {
            return new GeoData { latitude = data.latitude, longitude = data.longitude, errorRadius = data.errorRadius };
        }

        internal static GeoStatusData ToStatus(DO_GEO_DATA_OUT data)
        {
            // Any nonzero bNeedBind counts as true, and the timestamp is read as Unix seconds.
            return new GeoStatusData
            {
                status = (BindingStatus) data.bStatus,
                isNeedToBind = data.bNeedBind != 0,
                timestamp = DateTimeOffset.FromUnixTimeSeconds(data.dwTimestamp)
            };
        }
    }

    ///<summary>Plain geo licence; parameter of Get is the wait for a position in ms</summary>
    [DataContract]
    internal abstract class GeoLicense : PlainDataObject, IGeoLicense
    {
        protected GeoLicense(DOType type) : base(type)
        {
        }

        public void Set(GeoData geoData)
        {
            Operation(DOOperationType.Set, GeoConvert.ToBytes(geoData), 0);
        }

        public GeoStatusData GetStatus()
        {
            return GeoConvert.ToStatus(Get<DO_GEO_DATA_OUT>(0));
        }

        public GeoData Get(Int32 millisecondsTimeout)
        {
            // The wait in milliseconds goes as the parameter; only the geoData member of the
            // returned struct is kept.
            return GeoConvert.ToGeo(Get<DO_GEO_DATA_IN_OUT>(millisecondsTimeout).geoData);
        }

        public void Bind()
        {
            // Binding is the Inc with no value that DataObject sends, with parameter 0.
            Inc();
        }
    }

    ///<summary>Crypto geo licence; Set carries geo data and signature</summary>
    [DataContract]
    internal abstract class CryptoGeoLicense : CryptoDataObject, ICryptoGeoLicense
    {
        protected CryptoGeoLicense(DOType type) : base(type)
        {
        }

        public void Set(GeoData geoData, Byte[] signature)
        {
            // The data is the native geo struct followed by the signature, combined by
            // NativeConvert.Join.
            Operation(DOOperationType.Set, NativeConvert.Join(GeoConvert.ToBytes(geoData), signature), 0);
        }

        public GeoStatusData GetStatus()
        {
            return GeoConvert.ToStatus(Get<DO_GEO_DATA_OUT>(0));
        }

        public GeoData Get()
        {
            // Unlike the plain licence, this Get takes no wait time: the parameter is always 0.
            return GeoConvert.ToGeo(Get<DO_GEO_DATA_IN_OUT>(0).geoData);
        }

        public void Bind()
        {
            Inc();
        }
    }

    [DataContract]
    internal class ClientGeoLicense : GeoLicense
    {
        internal ClientGeoLicense() : base(DOType.ClientGeoLicense)
        {
            // BindLocal is stored with the object and sent when the partition creates its
            // reference; the server variants leave Flags unset.
            Flags = DOFlags.BindLocal;
        }
    }

    [DataContract]
    internal class ServerGeoLicense : GeoLicense
    {
        internal ServerGeoLicense() : base(DOType.ServerGeoLicense)
        {
        }
    }

    [DataContract]
    internal class CryptoClientGeoLicense : CryptoGeoLicense
    {
        internal CryptoClientGeoLicense() : base(DOType.CryptoClientGeoLicense)
        {
            Flags = DOFlags.BindLocal;
        }
    }

    [DataContract]
    internal class CryptoServerGeoLicense : CryptoGeoLicense
    {
        internal CryptoServerGeoLicense() : base(DOType.CryptoServerGeoLicense)
        {
        }
    }
}
