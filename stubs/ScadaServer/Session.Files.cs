// Stand-in of a SCADA server (not the product's server): the handlers of the file download tab's
// files of the processes: the data logger's files 1-5 and the plant parameters file, and of the
// files that a connect downloads (descriptions of the status entries' additional values, the trigger
// logger's channels), written as dBase IV from the site's state and downloaded in LOAD blocks.
using System;
using System.IO;
using System.Linq;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Commons.File;
using MELTELIO.SCADA.Commons.File.DBaseColumn;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.RemoteCom.Service;

namespace StandIn.Scada
{
    public partial class Session
    {
        partial void AddHandlersFiles()
        {
            foreach (var file in new byte[] { 1, 2, 3, 4, 5 })
            {
                this.handlers[("DATLOG", file)] = p => this.FileDataLogger(file, p);
            }

            this.handlers[("PLANTPAR", 1)] = this.FileParameters;
            this.handlers[("PLANTEVENT", 149)] = this.FileDescriptionsInfoAdditional;
            this.handlers[("TRIGLOG", 167)] = p => new Bytes().U8((byte)this.site.VersionChannelsTriggerLog.Major, (byte)this.site.VersionChannelsTriggerLog.Minor);
            this.handlers[("TRIGLOG", 0xA6)] = this.FileChannelsTriggerLog;
        }

        /// <summary>
        /// Starts the download of a data logger file (action: file 1 ten-minute values of a day, 2
        /// of a day, 3 of a week, 4 of a month, 5 of a year). Request: compression, block size, date
        /// (year UInt16, month, day; year 1: the current period). The file holds the site's
        /// aggregations of the period: plant, date, hour, minute, second, errors, samples and a
        /// value per signal; it is named by the period's start as the program names downloads
        /// (yyyyMMdd, yyyyMM00, yyyy0000). The reply is the download start's.
        /// </summary>
        private Bytes FileDataLogger(byte file, byte[] payload)
        {
            var idx = 1;
            var cntBytesBlock = payload.ToUInt16(ref idx);
            int year = payload.ToUInt16(ref idx), month = payload.ToByte(ref idx), day = payload.ToByte(ref idx);
            if (year < 1 || month < 1 || month > 12 || day < 1 || day > DateTime.DaysInMonth(year, month))
            {
                return Error(ErrorCode.DataInvalid);
            }

            var date = year == 1 ? this.site.Now.Date : new DateTime(year, month, day);
            var start = file switch { 3 => date.AddDays(-(((int)date.DayOfWeek + 6) % 7)), 4 => new DateTime(date.Year, date.Month, 1), 5 => new DateTime(date.Year, 1, 1), _ => date };
            var end = file switch { 3 => start.AddDays(7), 4 => start.AddMonths(1), 5 => start.AddYears(1), _ => start.AddDays(1) };
            var idsSignal = this.site.Aggregations.SelectMany(item => item.Signals).Select(signal => signal.Name).Distinct().ToList();
            var dBase = new DBase();
            dBase.AddColumnDefinition(new IntColumn("PlantNo", 3));
            dBase.AddColumnDefinition(new DateColumn("Date"));
            new[] { "Hour", "Minute", "Second" }.ToList().ForEach(name => dBase.AddColumnDefinition(new IntColumn(name, 2)));
            dBase.AddColumnDefinition(new IntColumn("CntError", 3));
            dBase.AddColumnDefinition(new IntColumn("CntSamples", 10));
            idsSignal.ForEach(id => dBase.AddColumnDefinition(new DoubleColumn("Value" + id, 14, 3)));
            foreach (var aggregation in this.site.Aggregations.Where(item => item.DateTime >= start && item.DateTime < end).OrderBy(item => item.DateTime).ThenBy(item => item.IdDevice))
            {
                var dateTime = aggregation.DateTime.Value;
                dBase.AddRow();
                dBase.AddData("PlantNo", aggregation.IdDevice);
                dBase.AddData("Date", dateTime.Date);
                dBase.AddData("Hour", dateTime.Hour);
                dBase.AddData("Minute", dateTime.Minute);
                dBase.AddData("Second", dateTime.Second);
                dBase.AddData("CntError", aggregation.CntError);
                dBase.AddData("CntSamples", aggregation.CntSamples);
                idsSignal.ForEach(id => dBase.AddData("Value" + id, aggregation.Signals.FirstOrDefault(signal => signal.Name == id)?.Value));
            }

            var name = start.ToString(file == 4 ? "yyyyMM00" : file == 5 ? "yyyy0000" : "yyyyMMdd");
            var instance = this.site.Processes.First(process => process.Class == "DATLOG").Instance;
            return this.StartDownload($"SCADADATPATH/{instance}/{name}", this.ToBytes(dBase), cntBytesBlock);
        }

        /// <summary>
        /// Starts the download of the parameters file of a control type. Request: compression,
        /// block size, control type. The file holds the values of its parameter set's parameters
        /// for each plant of the set: plant, key, short name, value. The reply is the download start's.
        /// </summary>
        private Bytes FileParameters(byte[] payload)
        {
            var idx = 1;
            var cntBytesBlock = payload.ToUInt16(ref idx);
            var type = payload.ToByte(ref idx);
            if (!this.site.ParameterSets.TryGetValue(type, out var set))
            {
                return Error(ErrorCode.CtrlTypeInvalid);
            }

            var dBase = new DBase();
            dBase.AddColumnDefinition(new IntColumn("PlantNo", 3));
            dBase.AddColumnDefinition(new IntColumn("Key", 5));
            dBase.AddColumnDefinition(new TextColumn("Name", 20));
            dBase.AddColumnDefinition(new DoubleColumn("Value", 14, 3));
            foreach (var idPlant in this.site.ParameterSetOfPlant.Where(item => item.Value == type).Select(item => item.Key).OrderBy(id => id))
            {
                foreach (var cfg in set.Cfgs)
                {
                    dBase.AddRow();
                    dBase.AddData("PlantNo", idPlant);
                    dBase.AddData("Key", cfg.Key);
                    dBase.AddData("Name", cfg.NameShort);
                    dBase.AddData("Value", this.site.ParameterValues.TryGetValue((idPlant, cfg.Key), out var value) ? value : null);
                }
            }

            return this.StartDownload($"SCADADATPATH/PLANTPAR/{(ControlType)type}.dbf", this.ToBytes(dBase), cntBytesBlock);
        }

        /// <summary>
        /// Starts the download of the descriptions of the status entries' additional values. Request:
        /// compression, block size. The file holds a row per value id and control type: version
        /// (the site's description version as major.minor), value id, control type, description
        /// and 10 values' name, minimum, maximum and unit (blank beyond the site's values). The
        /// reply is the download start's.
        /// </summary>
        private Bytes FileDescriptionsInfoAdditional(byte[] payload)
        {
            var idx = 1;
            var cntBytesBlock = payload.ToUInt16(ref idx);
            var dBase = new DBase();
            dBase.AddColumnDefinition(new DoubleColumn("VERS", 6, 2));
            dBase.AddColumnDefinition(new IntColumn("VALID", 5));
            dBase.AddColumnDefinition(new IntColumn("PLANTCODE", 3));
            dBase.AddColumnDefinition(new TextColumn("DESCRIP", 50));
            for (var id = 1; id < 11; id++)
            {
                dBase.AddColumnDefinition(new TextColumn("DESCRIP" + id, 30));
                dBase.AddColumnDefinition(new DoubleColumn("MIN" + id, 14, 3));
                dBase.AddColumnDefinition(new DoubleColumn("MAX" + id, 14, 3));
                dBase.AddColumnDefinition(new TextColumn("UNIT" + id, 10));
            }

            var version = this.site.VersionStatusInfoAdditional.VersionDescription;
            foreach (var description in this.site.DescriptionsInfoAdditional)
            {
                dBase.AddRow();
                dBase.AddData("VERS", version.Major + version.Minor / 100.0);
                dBase.AddData("VALID", description.Key.IdValue);
                dBase.AddData("PLANTCODE", (byte)description.Key.Type);
                dBase.AddData("DESCRIP", description.Value.Description);
                for (var id = 1; id < 11; id++)
                {
                    var value = id <= description.Value.Values.Count ? description.Value.Values[id - 1] : (" ", 0, 0, " ");
                    dBase.AddData("DESCRIP" + id, value.Name);
                    dBase.AddData("MIN" + id, value.Minimum);
                    dBase.AddData("MAX" + id, value.Maximum);
                    dBase.AddData("UNIT" + id, value.Unit);
                }
            }

            return this.StartDownload("SCADADATPATH/PLANTEVENT/infoadd.dbf", this.ToBytes(dBase), cntBytesBlock);
        }

        /// <summary>
        /// Starts the download of the trigger logger's channel file. Request: compression, block
        /// size. The file holds a row per channel: version (major.minor), key, name, unit, signed
        /// flag, scale, offset. The reply is the download start's.
        /// </summary>
        private Bytes FileChannelsTriggerLog(byte[] payload)
        {
            var idx = 1;
            var cntBytesBlock = payload.ToUInt16(ref idx);
            var dBase = new DBase();
            dBase.AddColumnDefinition(new DoubleColumn("VERS", 6, 2));
            dBase.AddColumnDefinition(new IntColumn("KEY", 5));
            dBase.AddColumnDefinition(new TextColumn("NAME", 30));
            dBase.AddColumnDefinition(new TextColumn("UNIT", 10));
            dBase.AddColumnDefinition(new BoolColumn("SIGNED"));
            dBase.AddColumnDefinition(new DoubleColumn("SCALE", 14, 6));
            dBase.AddColumnDefinition(new DoubleColumn("OFFSET", 14, 6));
            var version = this.site.VersionChannelsTriggerLog;
            foreach (var channel in this.site.ChannelsTriggerLog)
            {
                dBase.AddRow();
                dBase.AddData("VERS", version.Major + version.Minor / 100.0);
                dBase.AddData("KEY", channel.Key);
                dBase.AddData("NAME", channel.Value.Name);
                dBase.AddData("UNIT", channel.Value.Unit);
                dBase.AddData("SIGNED", channel.Value.IsSigned);
                dBase.AddData("SCALE", channel.Value.Scale);
                dBase.AddData("OFFSET", channel.Value.Offset);
            }

            return this.StartDownload("SCADADATPATH/TRIGLOG/channels.dbf", this.ToBytes(dBase), cntBytesBlock);
        }

        /// <summary>
        /// The bytes of a dBase file (004's DBase writes files only).
        /// </summary>
        private byte[] ToBytes(DBase dBase)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            dBase.GenerateFile(Path.GetDirectoryName(path), Path.GetFileName(path), this.site.Now);
            var data = File.ReadAllBytes(path);
            File.Delete(path);
            return data;
        }
    }
}
