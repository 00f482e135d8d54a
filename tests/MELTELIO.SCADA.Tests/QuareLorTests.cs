using System;
using QuareLor;
using QuareLor.CBIOS;
using Xunit;

namespace MELTELIO.SCADA.Tests
{
    public class QuareLorTests
    {
        [Fact]
        public void LocalManagerWithoutBoxServiceFailsToStartAndReportsNoBox()
        {
            using (IBellatra bellatra = new Bellatra())
            {
                ILocalCBManager manager = bellatra.CreateLocalCBManager();

                Exception ex = Record.Exception(() => manager.Start());

                Assert.True(ex is PlatformNotSupportedException || ex is NotFoundException, ex?.ToString());
                Assert.False(manager.IsRunning);
                Assert.Empty(manager.ScanBoxes());
            }
        }

        [Fact]
        public void ThrowExceptionMapsEachErrorRangeToItsType()
        {
            Assert.IsType<RumsException>(Record.Exception(() => BellatraException.ThrowException(0x80000069u)));
            var doEx = Assert.IsType<DoException>(Record.Exception(() => BellatraException.ThrowException(74u)));
            Assert.Equal(74u, doEx.ErrId);
            Assert.Equal("DO error: 74 (0x004A)", doEx.Message);
            Assert.IsType<CbiosException>(Record.Exception(() => BellatraException.ThrowException(64u)));
            Assert.IsType<CbiosException>(Record.Exception(() => BellatraException.ThrowException(97u)));
            Assert.IsType<CbiosException>(Record.Exception(() => BellatraException.ThrowException(0x1FFFu)));
            Assert.IsType<BellatraException>(Record.Exception(() => BellatraException.ThrowException(0x2000u)));
            Assert.IsType<BellatraException>(Record.Exception(() => BellatraException.ThrowException(0x90000000u)));
        }
    }
}
