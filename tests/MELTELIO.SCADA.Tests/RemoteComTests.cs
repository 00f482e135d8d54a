/*
 * Tests three parts of the remote communication service: a Frame building one payload and reading
 * it back, a session returning no nacelle temperature for a control type that lacks the signal,
 * and a ScadaService that must not run an action when the TLS handshake on its connection fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MELTELIO.SCADA.RemoteCom.Service;
using Xunit;

namespace MELTELIO.SCADA.Tests
{
    public class RemoteComTests
    {
        [Fact]
        public async Task FrameStuffsDleAndReadsThePayloadBack()
        {
            var frame = new Frame();
            // The stand-in's key table whose derived keys leave each byte as it is: the wire is plain text.
            frame.Cryptography.SetKeyTable(StandIn.Scada.Program.KeyTablePlain());

            var wire = frame.BuildFrame(new byte[] { 0x10, 0xAA }, 5, 28);

            // The payload's 0x10 goes out doubled (10 10) between the opening 10 02 and the
            // closing 10 03. Reading removes the doubling and returns 5 and 28 ahead of the
            // payload.
            Assert.Equal(new byte[] { 0x10, 0x02, 0x05, 0x00, 0x05, 0x1C, 0x10, 0x10, 0xAA, 0x15, 0x10, 0x03 }, wire);
            var payloads = await frame.ReadPayloadsAsync(new MemoryStream(wire.ToArray()), CancellationToken.None);
            Assert.Equal(new byte[] { 5, 28, 0x10, 0xAA }, Assert.Single(payloads));
        }

        [Fact]
        public async Task NacelleTemperatureOfAControlTypeWithoutItsSignalIsNoneAndAsksNothing()
        {
            var session = new CommunicationSuper(1, null, new Configuration());

            // The session is built with null and a default Configuration, so no connection is set
            // up here; for CS82 the call returns null.
            Assert.Null(await session.AcquireTemperaturesNacelleAsync(7, MELTELIO.SCADA.Commons.Enum.ControlType.CS82));
        }

        [Fact]
        public async Task ScadaServiceWhoseTlsHandshakeFailsRunsNoActionOnTheNextCall()
        {
            // A server that accepts the TLS start but answers the handshake with plain text.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Each accepted connection gets "TLS" for its first read and plain text for its
            // second, so the handshake fails. The loop then accepts the next connection, and Stop
            // at the end breaks it.
            _ = Task.Run(async () =>
            {
                var buffer = new byte[4096];
                while (true)
                {
                    var client = await listener.AcceptTcpClientAsync();
                    var stream = client.GetStream();
                    await stream.ReadAsync(buffer);
                    await stream.WriteAsync(Encoding.ASCII.GetBytes("TLS"));
                    await stream.ReadAsync(buffer);
                    await stream.WriteAsync(Encoding.ASCII.GetBytes("no TLS record"));
                }
            });
            var connections = new[] { new ConnectionTcp { NameHost = "127.0.0.1", Port = ((IPEndPoint)listener.LocalEndpoint).Port } };
            var service = new ServiceScada(1, connections, new NetworkCredential("service", "secret"));
            var cntActionsRun = 0;

            for (var i = 0; i < 2; i++)
            {
                // Both calls must throw, and neither may run the action, so the counter stays 0.
                await Assert.ThrowsAnyAsync<Exception>(() => service.RunActionAsync(() => Task.FromResult(++cntActionsRun)));
            }

            Assert.Equal(0, cntActionsRun);
            listener.Stop();
        }
    }
}
