/*
 * Writes a small dBase table with text, integer, double, date and boolean columns into a fresh
 * temp directory and reads it back through DBase. The tests check the values of each row,
 * case-tolerant column lookup, and that a header with its descriptor terminator overwritten is
 * rejected.
 */
using System;
using System.IO;
using MELTELIO.SCADA.Commons.File;
using MELTELIO.SCADA.Commons.File.DBaseColumn;
using Xunit;

namespace MELTELIO.SCADA.Tests;

public class DBaseTests
{
    /// <summary>
    /// Row i holds "WEA" + i, 40 + i, 1.25 * i, 29 + i January 2024, and true only for row 1, so
    /// row 2 is WEA2, 42, 2.5, 31 January, false.
    /// </summary>
    private static string WriteTable()
    {
        var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        var dBase = new DBase();
        dBase.AddColumnDefinition(new TextColumn("NAME", 10));
        dBase.AddColumnDefinition(new IntColumn("PLANTNO", 5));
        dBase.AddColumnDefinition(new DoubleColumn("VERS", 8, 2));
        dBase.AddColumnDefinition(new DateColumn("DATE"));
        dBase.AddColumnDefinition(new BoolColumn("SIGNED"));
        for (int i = 1; i <= 2; i++)
        {
            dBase.AddRow();
            dBase.AddData("NAME", "WEA" + i);
            dBase.AddData("PLANTNO", 40 + i);
            dBase.AddData("VERS", 1.25 * i);
            dBase.AddData("DATE", new DateTime(2024, 1, 29 + i));
            dBase.AddData("SIGNED", i == 1);
        }
        dBase.GenerateFile(dir, "t.dbf", new DateTime(2024, 2, 1));
        return Path.Combine(dir, "t.dbf");
    }

    [Fact]
    public void WrittenRowsReadBack()
    {
        var dBase = new DBase();
        using (var fileStream = System.IO.File.OpenRead(WriteTable()))
            dBase.ReadStream(fileStream);
        for (int i = 1; i <= 2; i++)
        {
            Assert.True(dBase.ReadRow());
            Assert.Equal("WEA" + i, dBase.GetData("NAME", false));
            // The integer column comes back as a long, hence 40L.
            Assert.Equal(40L + i, dBase.GetData("PLANTNO", false));
            Assert.Equal(1.25 * i, dBase.GetData("VERS", false));
            Assert.Equal(new DateTime(2024, 1, 29 + i), dBase.GetData("DATE", false));
            Assert.Equal(i == 1, dBase.GetData("SIGNED", false));
        }
        // After the two rows ReadRow reports the end of the table.
        Assert.False(dBase.ReadRow());
    }

    [Fact]
    public void ColumnNamesIgnoringCaseAreFoundByEachGetter()
    {
        // With this tolerance both "Name" and "name" find the column written as NAME.
        var dBase = new DBase(DBaseFormatTolerance.IgnoreColumnNameCaseSensivity);
        using (var fileStream = System.IO.File.OpenRead(WriteTable()))
            dBase.ReadStream(fileStream);
        Assert.True(dBase.ReadRow());
        Assert.Equal("WEA1", dBase.GetData("Name", false));
        Assert.Equal("WEA1", dBase.GetTextNotNullable("name"));
    }

    [Fact]
    public void BrokenHeaderIsRefused()
    {
        var bytes = System.IO.File.ReadAllBytes(WriteTable());
        // The 32-byte file header plus five 32-byte descriptors puts the terminator at offset 192.
        bytes[32 * 6] = 0; // terminator after the 5 column descriptors
        Assert.Throws<DBaseExeption>(() => new DBase().ReadStream(new MemoryStream(bytes)));
    }
}
