using System;
using System.Diagnostics;
using System.IO;
using MELTELIO.SCADA.Commons.LogWrapper;
using Xunit;

namespace MELTELIO.SCADA.Tests;

public class LogWriterTests
{
    [Fact]
    public void OnlyMessagesAtConfiguredLevelReachRollingFile()
    {
        // The file switch defaults to level 1 (errors only) without a configuration entry.
        var name = "log-" + Guid.NewGuid() + ".log";
        var listener = new RollingFileWriterTraceListener(name);
        Trace.Listeners.Add(listener);
        var logWriter = new LogWriter(typeof(LogWriterTests));
        logWriter.Log(LogLevel.ERROR, "stop of plant 3");
        logWriter.Log(LogLevel.WARNING, "wind speed high");
        Trace.Listeners.Remove(listener);
        listener.Close();

        var path = Path.Combine(Path.GetDirectoryName(typeof(LogWriter).Assembly.Location), name);
        var text = System.IO.File.ReadAllText(path);
        System.IO.File.Delete(path);
        Assert.Contains("ERROR - LogWriterTests - stop of plant 3", text);
        Assert.DoesNotContain("wind speed high", text);
    }
}
