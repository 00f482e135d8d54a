using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace QuareLor.BellatraInternal.Network
{
    /// <summary>
    /// Request of a UDP broadcast: the struct that is sent.
    /// </summary>
    internal class UdpRequest<T> where T : struct
    {
        internal T Data { get; set; }
    }

    /// <summary>
    /// Receives every reply of a UDP broadcast as struct together with the sender.
    /// </summary>
    internal class UdpResponse<T> where T : struct
    {
        internal class ComplexResponseType
        {
            internal T t;
            /// <summary>The sender as HostName.</summary>
            internal object obj;
        }

        private readonly Action<ComplexResponseType> _action;

        internal UdpResponse(Action<ComplexResponseType> action)
        {
            _action = action;
        }

        internal void OnResponse(byte[] data, IPEndPoint sender)
        {
            _action(new ComplexResponseType { t = NativeConvert.FromBytes<T>(data, 0), obj = new HostName(sender.Address.ToString()) });
        }
    }

    /// <summary>
    /// Name of a host that answered.
    /// </summary>
    internal class HostName
    {
        internal HostName(string canonicalName)
        {
            CanonicalName = canonicalName;
        }

        internal string CanonicalName { get; private set; }
    }

    /// <summary>
    /// Sends one UDP broadcast to a port and collects the replies until the timeout runs out.
    /// </summary>
    internal class UdpBroadcast : IDisposable
    {
        private const int DefaultTimeoutMs = 2000;
        private readonly int _port;
        private readonly int _timeout;
        private CancellationTokenSource _cancel = new CancellationTokenSource();

        /// <param name="timeout">Wait for replies in ms; 0 takes the default of 2 s.</param>
        internal UdpBroadcast(int port, int timeout)
        {
            _port = port;
            _timeout = timeout > 0 ? timeout : DefaultTimeoutMs;
        }

        internal async Task SendBroadcastRequest<TReq, TResp>(UdpRequest<TReq> request, UdpResponse<TResp> response)
            where TReq : struct where TResp : struct
        {
            using (var udp = new UdpClient())
            using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(_cancel.Token))
            {
                udp.EnableBroadcast = true;
                var data = NativeConvert.ToBytes(request.Data);
                await udp.SendAsync(data, data.Length, new IPEndPoint(IPAddress.Broadcast, _port)).ConfigureAwait(false);
                timeout.CancelAfter(_timeout);
                int size = NativeConvert.SizeOf<TResp>();
                try
                {
                    while (true)
                    {
                        var res = await udp.ReceiveAsync(timeout.Token).ConfigureAwait(false);
                        // Replies of another size are not scan replies.
                        if (res.Buffer.Length >= size)
                            response.OnResponse(res.Buffer, res.RemoteEndPoint);
                    }
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        public void Dispose()
        {
            _cancel.Cancel();
            _cancel.Dispose();
        }
    }
}
