/*
 * Creates the library's managers, scanners, keys, partitions, data objects and boxes, and disposes
 * some of them when it is itself disposed. The network manager, local manager, scanner and
 * partition factories, plus OpenBox, each record the new object as a weak reference in one shared
 * list. Dispose walks that list newest first, so a box is disposed before the network manager it
 * was opened through. Key, data object, signature and RUMS manager factories are not recorded.
 * After Dispose the list is null, so the recording factories and OpenBox must not be called again.
 */
using System;
using QuareLor.CBIOS;
using QuareLor.Network;
using System.Collections.Generic;

namespace QuareLor
{
    public sealed class Bellatra : IBellatra, IDisposable
    {
        /// <summary>
        /// Weak references leave the caller's objects free to be garbage collected, and Dispose
        /// acts only on those still alive. Dispose sets this field to null, which makes later
        /// Dispose calls return at once.
        /// </summary>
        private List<WeakReference<IDisposable>> _listObjects 
                                    = new List<WeakReference<IDisposable>>();

        public INetworkCBManager CreateNetworkCBManager()
        {
            var ret = new NetworkCBManager();
            addToDispList(ret);

            return ret;
        }

        public ILocalCBManager CreateLocalCBManager()
        {
            var ret = new LocalCBManager();
            addToDispList(ret);

            return ret;
        }

        public IBellatraNetworkScaner CreateNetworkScaner()
        {
            var ret = new BellatraNetworkScaner();
            addToDispList(ret);

            return ret;
        }

        public ICbuScRsaKey CreateCbuScRsaKey()
        {
            return new CbuScRsaKey();
        }

        public IBellatraRsaKey CreateBellatraRsaKey()
        {
            return new BellatraRsaKey();
        }

        public IRijndaelCryptKey CreateRijndaelCryptKey()
        {
            return new RijndaelCryptKey();
        }

        /// <summary>
        /// Connects a new network manager to the URI's host and port, then opens the box named by
        /// the hexadecimal value in the query. The manager is created through
        /// CreateNetworkCBManager, so it is already recorded for disposal.
        /// </summary>
        public ICryptobox OpenBox(Uri uriBox, Int32 appID)
        {
            INetworkCBManager cbm = CreateNetworkCBManager();
            try
            {
                cbm.Connect(uriBox.Host, uriBox.Port);

                String str = uriBox.Query;
                // Uri.Query keeps its leading '?', and this takes everything after the first '=':
                // "?name=1A2B" gives "1A2B", parsed as 0x1A2B = 6699. With no '=', IndexOf returns
                // -1, the whole "?..." string is parsed, and Convert throws.
                str = str.Substring(str.IndexOf('=') + 1);
                ICryptobox box = cbm.OpenByName(Convert.ToInt32(str, 16), appID);

                // The box is recorded after its manager, so the reversed walk in Dispose disposes
                // the box first.
                addToDispList(box);

                return box;
            }
            catch (Exception)
            {
                // On any failure, whether in connecting, parsing or opening, the manager is
                // disposed here and the original exception is rethrown unchanged. On success the
                // manager stays open until this object is disposed.
                cbm.Dispose();
                throw;
            }
        }

        public ICryptobox OpenBox(Uri uriBox)
        {
            return OpenBox(uriBox, 0);
        }

        public DO.IPartition CreatePartition()
        {
            var ret = new DO.Partition();
            addToDispList(ret);

            return ret;
        }

        /// <summary>
        /// Maps each listed DOType to a new instance of its class, which is not recorded for
        /// disposal. Any other value throws NotSupportedException naming the type.
        /// </summary>
        public DO.IDataObject CreateDataObject(DO.DOType type)
        {
            switch (type)
            {
                case QuareLor.DO.DOType.ExpirationDateAndTime:
                    return new DO.ExpirationDateAndTime();
                case QuareLor.DO.DOType.CryptoExpirationDateTime:
                    return new DO.CryptoExpirationDateTime();
                case QuareLor.DO.DOType.ExpirationDateRelative:
                    return new DO.ExpirationDateRelative();
                case QuareLor.DO.DOType.CryptoExpirationDateRelative:
                    return new DO.CryptoExpirationDateRelative();
                case QuareLor.DO.DOType.NumberOfDays:
                    return new DO.NumberOfDays();
                case QuareLor.DO.DOType.CryptoNumberOfDays:
                    return new DO.CryptoNumberOfDays();
                case QuareLor.DO.DOType.TimeAllowed:
                    return new DO.TimeAllowed();
                case QuareLor.DO.DOType.CryptoTimeAllowed:
                    return new DO.CryptoTimeAllowed();
                case QuareLor.DO.DOType.Counter:
                    return new DO.Counter();
                case QuareLor.DO.DOType.CryptoCounter:
                    return new DO.CryptoCounter();
                case QuareLor.DO.DOType.Memory:
                    return new DO.Memory();
                case QuareLor.DO.DOType.PasswordHash:
                    return new DO.PasswordHash();
                case QuareLor.DO.DOType.CryptoPasswordHash:
                    return new DO.CryptoPasswordHash();
                case QuareLor.DO.DOType.NetLicense:
                    return new DO.NetLicense();
                case QuareLor.DO.DOType.ClientBinding:
                    return new DO.ClientBinding();
                case QuareLor.DO.DOType.ServerBinding:
                    return new DO.ServerBinding();
                case QuareLor.DO.DOType.CryptoClientBinding:
                    return new DO.CryptoClientBinding();
                case QuareLor.DO.DOType.CryptoServerBinding:
                    return new DO.CryptoServerBinding();
                case QuareLor.DO.DOType.ClientGeoLicense:
                    return new DO.ClientGeoLicense();
                case QuareLor.DO.DOType.ServerGeoLicense:
                    return new DO.ServerGeoLicense();
                case QuareLor.DO.DOType.CryptoClientGeoLicense:
                    return new DO.CryptoClientGeoLicense();
                case QuareLor.DO.DOType.CryptoServerGeoLicense:
                    return new DO.CryptoServerGeoLicense();
                default:
                    throw new NotSupportedException("Not supported : " + type.ToString());
            }
        }

        public DO.ICDOSignature CreateCDOSignature()
        {
            return new DO.CDOSignature();
        }

        public RFP.IRumsManager CreateRumsManager()
        {
            return new RFP.RumsManager();
        }

        #region IDisposable Members

        /// <summary>
        /// IDisposable member
        /// </summary>
        public void Dispose()
        {
            if (_listObjects == null)
            {
                return;
            }

            // Reverse works in place, so objects are disposed in the opposite order to their
            // creation.
            _listObjects.Reverse();
            foreach (var w in _listObjects)
            {
                IDisposable aobj;
                // Objects that have already been collected are skipped.
                if (w.TryGetTarget(out aobj))
                {
                    aobj.Dispose();
                }
            }

            _listObjects.Clear();
            // With the list null, a second Dispose returns at the check at the top.
            _listObjects = null;
        }

        private void addToDispList(IDisposable dispObj)
        {
            _listObjects.Add(
                new System.WeakReference<IDisposable>(dispObj));
        }

        #endregion

    }

}
