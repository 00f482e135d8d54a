/*
 * Checks LogWriter through the trace system. Without configuration only errors reach the
 * RollingFileWriterTraceListener's file, and the configuration section falls back to a 30-second
 * refresh when none is set.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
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

        // The listener writes its file next to the LogWriter assembly, so the test reads and
        // deletes it there.
        var path = Path.Combine(Path.GetDirectoryName(typeof(LogWriter).Assembly.Location), name);
        var text = System.IO.File.ReadAllText(path);
        System.IO.File.Delete(path);
        Assert.Contains("ERROR - LogWriterTests - stop of plant 3", text);
        Assert.DoesNotContain("wind speed high", text);
    }

    /// <summary>
    /// DeserializeSection is protected, so this subclass feeds it inline XML through its
    /// constructor.
    /// </summary>
    private class Section : LogWriterConfigurationSection
    {
        public Section(string xml) { DeserializeSection(XmlReader.Create(new StringReader(xml))); }
    }

    [Fact]
    public void SectionWithoutRefreshIntervalRefreshesEvery30Seconds()
    {
        // A zero interval would make the refresh timer throw in LogWriter's static constructor.
        Assert.Equal(TimeSpan.FromSeconds(30), new Section("<logWriter autoRefresh=\"True\"/>").RefreshInterval);
        // An explicit refreshInterval is parsed as a TimeSpan, here 10 seconds.
        Assert.Equal(TimeSpan.FromSeconds(10), new Section("<logWriter autoRefresh=\"True\" refreshInterval=\"00:00:10\"/>").RefreshInterval);
    }
}
