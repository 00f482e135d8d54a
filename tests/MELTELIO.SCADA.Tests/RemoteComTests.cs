using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.RemoteCom.Service;
using Xunit;

namespace MELTELIO.SCADA.Tests
{
    public class RemoteComTests
    {
        /// <summary>
        /// Key table whose derived keys are all 4 (operator 0): the wire is plain text.
        /// </summary>
        internal static byte[] KeyTablePlain() => Enumerable.Range(0, 256).Select(i => (byte)(i % 2 == 0 ? 4 - (i & 0x3F) : 4 + (i & 0x3F))).ToArray();

        [Fact]
        public async Task FrameStuffsDleAndReadsThePayloadBack()
        {
            var frame = new Frame();
            frame.Cryptography.SetKeyTable(KeyTablePlain());

            var wire = frame.BuildFrame(new byte[] { 0x10, 0xAA }, 5, 28);

            Assert.Equal(new byte[] { 0x10, 0x02, 0x05, 0x00, 0x05, 0x1C, 0x10, 0x10, 0xAA, 0x15, 0x10, 0x03 }, wire);
            var payloads = await frame.ReadPayloadsAsync(new MemoryStream(wire.ToArray()), CancellationToken.None);
            Assert.Equal(new byte[] { 5, 28, 0x10, 0xAA }, Assert.Single(payloads));
        }

        [Fact]
        public void CipherDecryptsWhatItEncrypted()
        {
            var cryptography = new Cryptography();
            cryptography.SetKeyTable(Enumerable.Range(0, 256).Select(i => (byte)(i * 37 + 11)).ToArray());
            var plain = Enumerable.Range(0, 300).Select(i => (byte)(i * 7)).ToList();
            var cipher = plain.ToList();

            cryptography.EncReq(cipher);

            Assert.NotEqual(plain, cipher);
            Assert.Equal(plain, cipher.Select(b => cryptography.EnDecrypt(b, false)).ToList());
        }

        [Fact]
        public void CheckErrorCodeThrowsOnAnErrorReplyWithItsDescription()
        {
            var session = new CommunicationSuper(1, null, new Configuration());

            var exception = Assert.Throws<ServiceException>(() => session.CheckErrorCode(new byte[] { 7, 108 }, 1));

            Assert.Equal(ErrorCode.ProcessBusy, exception.ErrorCode);
            Assert.Equal("The process is busy", exception.Message);
            session.CheckErrorCode(new byte[] { 108, 1 }, 0);
        }

        [Fact]
        public void UpdateRangeReadsTwoBlocks()
        {
            var range = new Range(10, 100);
            var idx = 0;

            CommunicationProtocol.UpdateRange(range, new byte[] { 0, 0, 2, 0, 2, 0 }, ref idx, isCntBlocksTotalUsed: true);
            Assert.True(range.HasMoreBlocks());
            Assert.Equal((ushort?)2, range.CntEntriesPerBlockResponse);

            idx = 0;
            CommunicationProtocol.UpdateRange(range, new byte[] { 1, 0, 1, 0, 2, 0 }, ref idx, isCntBlocksTotalUsed: true);
            Assert.False(range.HasMoreBlocks());
            Assert.Equal((ushort?)1, range.CntEntriesPerBlockResponse);
            Assert.Equal(6, idx);
        }

        [Fact]
        public async Task SessionPairsRepliesWithRequests()
        {
            var server = new Frame();
            server.Cryptography.SetKeyTable(KeyTablePlain());
            var replies = new List<byte>();
            replies.AddRange(server.BuildFrame(new byte[] { 1, 0 }.Concat(TypeConverter.GetBytes("PROGMAN", 0)).Concat(TypeConverter.GetBytes("PROGMAN", 0)).Append((byte)9), 0, CommunicationProtocol.IdActionIdsProcess));
            replies.AddRange(server.BuildFrame(new byte[] { 2, 7 }, 0, CommunicationProtocol.IdActionVersionProtocol));
            var session = new SessionOnStream(new DuplexStream(replies.ToArray()), KeyTablePlain());

            var idsProcess = await session.AcquireIdsProcessAsync();
            var versionProtocol = await session.AcquireVersionProtocolAsync();

            Assert.Equal(9, idsProcess["PROGMAN"]["PROGMAN"]);
            Assert.Equal(new System.Version(2, 7), versionProtocol);
        }

        [Fact]
        public async Task NacelleTemperatureOfAControlTypeWithoutItsSignalIsNoneAndAsksNothing()
        {
            var session = new SessionOnStream(new DuplexStream(new byte[0]), KeyTablePlain());

            Assert.Null(await session.AcquireTemperaturesNacelleAsync(7, MELTELIO.SCADA.Commons.Enum.ControlType.CS82));
        }

        /// <summary>
        /// Session on a given stream and key table, set through the class's own members.
        /// </summary>
        private class SessionOnStream : CommunicationSuper
        {
            public SessionOnStream(Stream stream, byte[] keyTable) : base(1, null, new Configuration())
            {
                this.stream = stream;
                frame.Cryptography.SetKeyTable(keyTable);
            }
        }

        /// <summary>
        /// Reads the given replies; what is written is dropped.
        /// </summary>
        private class DuplexStream : MemoryStream
        {
            public DuplexStream(byte[] replies) : base(replies)
            {
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
            }

            public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken) => Task.CompletedTask;
        }
    }
}
