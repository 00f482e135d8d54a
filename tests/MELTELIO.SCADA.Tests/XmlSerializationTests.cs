/*
 * Checks that ReadOrCreate returns field defaults for a missing file, that Read then finds them on
 * disk, and that written values come back unchanged.
 */
using System;
using System.IO;
using MELTELIO.SCADA.File;
using Xunit;

namespace MELTELIO.SCADA.Tests;

public class XmlSerializationTests
{
    public class Settings
    {
        public string Name = "default";
        public int Port = 502;
    }

    [Fact]
    public void ReadOrCreateWritesDefaultsAndReadReturnsWrite()
    {
        // A fresh GUID name means no file exists yet, so ReadOrCreate must take its create path.
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        Assert.Equal(502, XmlSerialization.ReadOrCreate<Settings>(path).Port);
        Assert.Equal("default", XmlSerialization.Read<Settings>(path).Name);

        // The non-ASCII name makes the round trip also check that the text survives writing and
        // reading.
        XmlSerialization.Write(path, new Settings { Name = "Süd", Port = 8080 });
        var read = XmlSerialization.ReadOrCreate<Settings>(path);
        Assert.Equal(("Süd", 8080), (read.Name, read.Port));
        // Fully qualified because the imported MELTELIO.SCADA.File namespace would otherwise hide
        // System.IO.File.
        System.IO.File.Delete(path);
    }
}
