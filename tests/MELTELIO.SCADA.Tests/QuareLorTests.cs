/*
 * Checks that a local CB manager fails to start when no box service is present, and then reports
 * itself stopped with no boxes.
 */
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

                // Either exception passes. ex?.ToString() is the failure text, so a wrong
                // exception, or none at all, shows up in the test output.
                Assert.True(ex is PlatformNotSupportedException || ex is NotFoundException, ex?.ToString());
                Assert.False(manager.IsRunning);
                Assert.Empty(manager.ScanBoxes());
            }
        }
    }
}
