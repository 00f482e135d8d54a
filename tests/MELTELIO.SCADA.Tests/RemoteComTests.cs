using System.IO;
using System.Linq;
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

            Assert.Equal(new byte[] { 0x10, 0x02, 0x05, 0x00, 0x05, 0x1C, 0x10, 0x10, 0xAA, 0x15, 0x10, 0x03 }, wire);
            var payloads = await frame.ReadPayloadsAsync(new MemoryStream(wire.ToArray()), CancellationToken.None);
            Assert.Equal(new byte[] { 5, 28, 0x10, 0xAA }, Assert.Single(payloads));
        }

        [Fact]
        public async Task NacelleTemperatureOfAControlTypeWithoutItsSignalIsNoneAndAsksNothing()
        {
            var session = new CommunicationSuper(1, null, new Configuration());

            Assert.Null(await session.AcquireTemperaturesNacelleAsync(7, MELTELIO.SCADA.Commons.Enum.ControlType.CS82));
        }
    }
}
