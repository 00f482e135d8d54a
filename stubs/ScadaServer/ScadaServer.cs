// Stand-in of a SCADA server (not the product's server): listens on loopback only, speaks the
// frame protocol of 009 (Frame, Cryptography) without TLS and answers from an in-memory site.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace StandIn.Scada
{
    /// <summary>
    /// Server of one site on 127.0.0.1. Each connection starts with the key table given here,
    /// the one the client starts with too.
    /// </summary>
    public class ScadaServer : IDisposable
    {
        private readonly TcpListener listener;
        private readonly byte[] keyTable;
        private readonly List<Session> sessions = new List<Session>();
        private readonly CancellationTokenSource cancellation = new CancellationTokenSource();

        /// <param name="keyTable">Key table at the start of each connection (256 bytes).</param>
        /// <param name="port">Port; 0 takes a free one.</param>
        public ScadaServer(byte[] keyTable, int port = 0)
        {
            this.keyTable = keyTable;
            this.listener = new TcpListener(IPAddress.Loopback, port);
        }

        public Site Site { get; } = new Site();

        public int Port => ((IPEndPoint)this.listener.LocalEndpoint).Port;

        /// <summary>
        /// Starts listening and serves each client in a session of its own.
        /// </summary>
        public ScadaServer Start()
        {
            this.listener.Start();
            _ = Task.Run(async () =>
            {
                while (!this.cancellation.IsCancellationRequested)
                {
                    TcpClient client;
                    try
                    {
                        client = await this.listener.AcceptTcpClientAsync(this.cancellation.Token);
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    var session = new Session(this.Site, client, this.keyTable);
                    lock (this.sessions)
                    {
                        this.sessions.Add(session);
                    }

                    _ = session.RunAsync(this.cancellation.Token);
                }
            });
            return this;
        }

        /// <summary>
        /// Drops the connections of all clients; the server goes on listening.
        /// </summary>
        public void DropConnections()
        {
            lock (this.sessions)
            {
                this.sessions.ForEach(session => session.Close());
                this.sessions.Clear();
            }
        }

        public void Dispose()
        {
            this.cancellation.Cancel();
            this.listener.Stop();
            this.DropConnections();
        }
    }
}
