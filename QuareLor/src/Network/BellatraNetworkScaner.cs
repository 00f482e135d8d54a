/*
 * Finds servers on the local network by sending a UDP broadcast scan packet on ScanPort and
 * turning each reply into a ServerFound event. Replies are deduplicated by the server's Guid,
 * which ScanNetwork clears before each scan, so a server is reported once per scan. Changing the
 * port replaces the UdpBroadcast instance, and Dispose releases it and drops all subscribers.
 */
#region

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using QuareLor.BellatraInternal;
using QuareLor.BellatraInternal.Network;
using QuareLor.BellatraInternal.Network.Protocol;
using QuareLor.BellatraInternal.Network.Protocol.NativeStructs;

#endregion

namespace QuareLor.Network
{
    internal class BellatraNetworkScaner : IBellatraNetworkScaner
    {
        private int _scanPort = 8766;
        private readonly int _timeout;
        private UdpBroadcast _broadcast;
        private HashSet<Guid> _serversNames;

        internal BellatraNetworkScaner()
        {
            _serversNames = new HashSet<Guid>();
            _broadcast = new UdpBroadcast(_scanPort, _timeout);
        }

        public int ScanPort
        {
            get { return _scanPort; }
            set
            {
                if (value == _scanPort)
                    return;
                _scanPort = value;
                NotifyPropertyChanged();
            }
        }

        internal bool IsActive { get; private set; }

        public event EventHandler<ServerInfo> ServerFound;

        public void ScanNetwork()
        {
            _serversNames.Clear();
            // Blocks the caller until the broadcast finishes. The ConfigureAwait(false) inside
            // keeps the continuation from needing the caller's context, which this Wait holds.
            _ScanNetwork().Wait();
        }

        internal async Task _ScanNetwork()
        {
            IsActive = true;
            var req = new UdpRequest<NCBIOS_UDP_PACKET>
            {
                Data = new NCBIOS_UDP_PACKET
                {
                    dwProtVersion = 1u,
                    dwPacketType = 1u
                }
            };
            var resp = new UdpResponse<NCBIOS_UDP_SCAN_REQUEST_OUT>(NotifyAction);
            await _broadcast.SendBroadcastRequest(req, resp).ConfigureAwait(false);
            IsActive = false;
        }

        private void NotifyAction(UdpResponse<NCBIOS_UDP_SCAN_REQUEST_OUT>.ComplexResponseType respInfo)
        {
            var uid = new Guid(respInfo.t.bServerUid);

            // HashSet.Add returns false for a Guid already seen, so repeat replies from the same
            // server are dropped.
            if (_serversNames.Add(uid))
            {
                // The reply's sender is used as the server address and paired with the TCP port
                // and box count the server reported.
                var serv = (HostName) respInfo.obj;
                InvokeServerFound(new ServerInfo(serv.CanonicalName, (int) respInfo.t.dwServerTcpPort,
                    respInfo.t.iBoxesCount));
            }
        }

        private void InvokeServerFound(ServerInfo info)
        {
            var handler = ServerFound;
            handler?.Invoke(this, info);
        }

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            var broadcast = _broadcast;
            // The new broadcast is created before the old one is disposed, so _broadcast never
            // refers to a disposed instance.
            _broadcast = new UdpBroadcast(_scanPort, _timeout);
            broadcast.Dispose();
        }

        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A null broadcast means Dispose already ran, so a second call does nothing.
            if (_broadcast == null)
                return;
            ServerFound = null;
            _broadcast.Dispose();
            _broadcast = null;
            _serversNames = null;
        }

        #endregion
    }
}
