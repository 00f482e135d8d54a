/*
 * Exercises Reader.ReadLoopingAsync with a shared LockRead: one test checks that send timeouts are
 * retried, any other ServiceException ends the loop and IsReading is cleared; the other checks
 * that a second call on a held lock returns at once while the running loop follows the newest
 * condition.
 */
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

            // Calls 1 and 2 throw TimeOutSend and call 3 throws NoAccess, so exactly three reads
            // happen before the error escapes.
            Func<Task> read = () =>
            {
                cntReads++;
                throw new ServiceException("read", cntReads < 3 ? ErrorCode.TimeOutSend : ErrorCode.NoAccess);
            };

            await Assert.ThrowsAsync<ServiceException>(() => Reader.ReadLoopingAsync(read, () => true, 0, lockRead));

            Assert.Equal(3, cntReads);
            Assert.False(lockRead.IsReading);
        }

        [Fact]
        public async Task PollingRequestedWhileALoopRunsGoesOnUnderTheNewestCondition()
        {
            // As the map's and the overall view's reads of one WEC group share its lock.
            var lockRead = new LockRead();
            bool isGeoView = true, isWecViewOverall = false;
            Func<Task> read = () => Task.Delay(1);

            var loop = Reader.ReadLoopingAsync(read, () => isGeoView, 1, lockRead);
            (isGeoView, isWecViewOverall) = (false, true);
            // The first loop still holds the lock, so this call returns while that loop keeps
            // reading until isWecViewOverall turns false.
            await Reader.ReadLoopingAsync(read, () => isWecViewOverall, 1, lockRead);
            await Task.Delay(50);

            Assert.True(lockRead.IsReading);
            isWecViewOverall = false;
            await loop;
            Assert.False(lockRead.IsReading);
        }
    }
}
