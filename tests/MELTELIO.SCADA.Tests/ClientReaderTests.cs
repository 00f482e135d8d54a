using System;
using System.Threading.Tasks;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.RemoteCom.Service;
using MELTELIO.SCADA.Util;
using Xunit;

namespace MELTELIO.SCADA.Tests
{
    public class ClientReaderTests
    {
        [Fact]
        public async Task PollingRetriesSendTimeoutsEndsOnOtherErrorsAndReleasesTheLock()
        {
            var lockRead = new LockRead();
            int cntReads = 0;

            Func<Task> read = () =>
            {
                cntReads++;
                throw new ServiceException("read", cntReads < 3 ? ErrorCode.TimeOutSend : ErrorCode.NoAccess);
            };

            await Assert.ThrowsAsync<ServiceException>(() => Reader.ReadLoopingAsync(read, () => true, 0, lockRead));

            Assert.Equal(3, cntReads);
            Assert.False(lockRead.IsReading);
        }
    }
}
