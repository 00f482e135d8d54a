// Stand-in of a SCADA server (not the product's server): the handlers of the plant's and group's
// diagnosis tabs (descriptions' versions, device software, remote display, trigger log, group
// availabilities), answered from the site's state in the layouts that 001's and 009's parsers read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.RemoteCom.Service;

namespace StandIn.Scada
{
    public partial class Session
    {
        private List<(short Idx, ushort[] Values)> samplesTriggerLog;
        private int cntSamplesBlockTriggerLog;

        partial void AddHandlersPlantDiag()
        {
            this.handlers[("PLANTEVENT", 0x94)] = p => new Bytes().U8((byte)this.site.VersionStatusInfoAdditional.VersionDescription.Major, (byte)this.site.VersionStatusInfoAdditional.VersionDescription.Minor,
                (byte)this.site.VersionStatusInfoAdditional.VersionAssignment.Major, (byte)this.site.VersionStatusInfoAdditional.VersionAssignment.Minor);
            this.handlers[("PLANTVERS", 94)] = this.LogDeviceSoftware;
            this.handlers[("PLANTVERS", 98)] = p => new Bytes().U8(p[0], 0);
            this.handlers[("PLANTVERS", 97)] = p => this.site.DeviceSoftwareNames.TryGetValue((ControlType)p[0], out var names)
                ? names.Select((name, i) => (name, i)).Aggregate(new Bytes().U8(p[0], 0), (reply, item) => reply.Text(item.name, 12).U16(item.i + 1)) : Error(ErrorCode.CtrlTypeInvalid, p[0]);
            this.handlers[("PLANTVERS", 0x60)] = this.DeviceSoftwareChangeLatest;
            this.handlers[("REMOTECTR", 4)] = this.RemoteDisplay;
            this.handlers[("REMOTECTR", 5)] = this.RemoteDisplayValue;
            this.handlers[("TRIGLOG", 162)] = this.TriggerLog;
            this.handlers[("TRIGLOG", 163)] = this.SamplesTriggerLog;
            this.handlers[("AVAIL", 0x2D)] = p => this.Availabilities(p, date => new DateTime(date.Year, date.Month, 1));
            this.handlers[("AVAIL", 0x2E)] = p => this.Availabilities(p, date => new DateTime(date.Year, (date.Month - 1) / 3 * 3 + 1, 1));
            this.handlers[("AVAIL", 0x2F)] = p => this.Availabilities(p, date => new DateTime(date.Year, 1, 1));
        }

        /// <summary>
        /// Logs the software a plant runs as a change of today when it differs from the last logged
        /// change (the first block of the update; 98 is its last). Reply: plant, 0.
        /// </summary>
        private Bytes LogDeviceSoftware(byte[] payload)
        {
            if (!this.site.DeviceSoftware.TryGetValue(payload[0], out var software))
            {
                return Error(ErrorCode.PlantIdInvalid, payload[0]);
            }

            var changes = this.site.DeviceSoftwareChanges[payload[0]];
            if (changes.Count == 0 || !changes[^1].Software.SequenceEqual(software))
            {
                changes.Add((this.site.Now.Date, software.ToList()));
            }

            return new Bytes().U8(payload[0], 0);
        }

        /// <summary>
        /// The last logged software change of a plant: plant, 0, date of the change, error code,
        /// count of software parts, each part's date and version (major, minor, two 0 bytes).
        /// </summary>
        private Bytes DeviceSoftwareChangeLatest(byte[] payload)
        {
            if (!this.site.DeviceSoftwareChanges.TryGetValue(payload[0], out var changes) || changes.Count == 0)
            {
                return Error(ErrorCode.PlantIdInvalid);
            }

            Bytes Day(Bytes reply, DateTime date) => reply.U8(CommunicationProtocol.GetBytes(date, Intervals.Day).ToArray());
            var change = changes[^1];
            return change.Software.Aggregate(Day(new Bytes().U8(payload[0], 0), change.Date).U8(0, (byte)change.Software.Count),
                (reply, part) => Day(reply, part.Date).U8((byte)part.Version.Major, (byte)part.Version.Minor, 0, 0));
        }

        /// <summary>
        /// Pages of a plant's remote display, 4 rows each: the status, each live value, the service code.
        /// </summary>
        private List<string[]> RemoteDisplayPages(CfgPlant plant)
        {
            var status = this.site.EventsRt.TryGetValue(plant.Id, out var e) ? $"Status {e.StatusMain}:{e.StatusAdditional}" : "Status -";
            var pages = new List<string[]> { new[] { plant.Alias, status, this.site.Now.ToString("dd.MM.yy HH:mm:ss", CultureInfo.InvariantCulture), string.Empty } };
            if (this.site.MeasurementsWec.TryGetValue(plant.Id, out var values))
            {
                pages.AddRange(values.Select(value => new[] { plant.Alias, value.Key, value.Value.ToString("0.0", CultureInfo.InvariantCulture), string.Empty }));
            }

            pages.Add(new[] { plant.Alias, "Service code", this.site.RemoteDisplays[plant.Id].ServiceCode?.ToString() ?? "----", string.Empty });
            return pages;
        }

        /// <summary>
        /// Remote display of a plant: plant, key code (0: none). The key moves the page (16 left and
        /// 80 up: back, 32 right and 64 down: on, 128 exit: the first page). Reply: plant, the page's
        /// 4 rows of 20 characters.
        /// </summary>
        private Bytes RemoteDisplay(byte[] payload)
        {
            var plant = this.site.Plants.FirstOrDefault(item => item.Id == payload[0]);
            if (plant == null)
            {
                return Error(ErrorCode.PlantIdInvalid, payload[0]);
            }

            var pages = this.RemoteDisplayPages(plant);
            var display = this.site.RemoteDisplays[plant.Id];
            display.Page = payload[1] switch { 16 or 80 => display.Page + pages.Count - 1, 32 or 64 => display.Page + 1, 128 => 0, _ => display.Page } % pages.Count;
            this.site.RemoteDisplays[plant.Id] = display;
            return pages[display.Page].Aggregate(new Bytes().U8(plant.Id), (reply, row) => reply.Text(row, 20));
        }

        /// <summary>
        /// Value at a plant's remote display: plant, info (8: a value, the service code, which shows
        /// its page; 16: a menu id, the page to show; 64: only asked), value (UInt32). Reply: plant,
        /// 0 (supported), what the page takes (service code page: 32 service code and 8 value; others: 16 menu id).
        /// </summary>
        private Bytes RemoteDisplayValue(byte[] payload)
        {
            var plant = this.site.Plants.FirstOrDefault(item => item.Id == payload[0]);
            if (plant == null)
            {
                return Error(ErrorCode.PlantIdInvalid, payload[0]);
            }

            var idx = 2;
            var value = payload.ToUInt32(ref idx);
            var cntPages = this.RemoteDisplayPages(plant).Count;
            var display = this.site.RemoteDisplays[plant.Id];
            if ((payload[1] & 8) != 0)
            {
                display = (cntPages - 1, value);
            }
            else if ((payload[1] & 16) != 0 && value < cntPages)
            {
                display.Page = (int)value;
            }

            this.site.RemoteDisplays[plant.Id] = display;
            return new Bytes().U8(plant.Id, 0, (byte)(display.Page == cntPages - 1 ? 32 | 8 : 16));
        }

        /// <summary>
        /// Description of the trigger log of an event: date and time (DT7), plant, bytes per block
        /// asked for. Reply: the date and plant echoed, 98 channel keys (0: none), milliseconds per
        /// sample, count of samples, file index, count of channels, plant type, 2 bytes, bytes per
        /// block (whole samples, at most 4096), count of blocks. The log is kept for TRIGLOG 163.
        /// </summary>
        private Bytes TriggerLog(byte[] payload)
        {
            var idx = 0;
            var dateTime = CommunicationProtocol.ToDateTime(payload, ref idx);
            var idPlant = payload.ToByte(ref idx);
            var cntBytesBlock = Math.Min(payload.ToUInt16(ref idx), (ushort)4096);
            var keys = this.site.TriggerLogs.Keys.ToList();
            var idxLog = keys.IndexOf((idPlant, dateTime ?? default));
            if (idxLog < 0)
            {
                return Error(ErrorCode.NoDat);
            }

            var log = this.site.TriggerLogs[keys[idxLog]];
            var cntBytesSample = 2 * (log.ChannelKeys.Count + 1);
            this.samplesTriggerLog = log.Samples;
            this.cntSamplesBlockTriggerLog = Math.Max(1, cntBytesBlock / cntBytesSample);
            Block(log.Samples, 0, this.cntSamplesBlockTriggerLog, out var cntBlocks);
            var reply = new Bytes().U8(payload.Take(8).ToArray());
            log.ChannelKeys.Concat(Enumerable.Repeat((ushort)0, 98)).Take(98).ToList().ForEach(key => reply.U16(key));
            return reply.U16(log.SampleRate).U16(log.Samples.Count).U32((uint)idxLog + 1).U8((byte)log.ChannelKeys.Count, (byte)this.site.Plants.Single(plant => plant.Id == idPlant).Code)
                .U16(0).U16(this.cntSamplesBlockTriggerLog * cntBytesSample).U16(cntBlocks);
        }

        /// <summary>
        /// A block of the samples of the trigger log described last: block index. Reply: block
        /// index, count of blocks, each sample's index and its channels' values (UInt16 each).
        /// </summary>
        private Bytes SamplesTriggerLog(byte[] payload)
        {
            var idxBlock = BitConverter.ToUInt16(payload, 0);
            if (this.samplesTriggerLog == null)
            {
                return Error(ErrorCode.NoDat);
            }

            var block = Block(this.samplesTriggerLog, idxBlock, this.cntSamplesBlockTriggerLog, out var cntBlocks);
            if (idxBlock >= cntBlocks)
            {
                return Error(ErrorCode.BlockIdInvalid);
            }

            var reply = new Bytes().U16(idxBlock).U16(cntBlocks);
            block.ForEach(sample => sample.Values.Aggregate(reply.U16(sample.Idx), (bytes, value) => bytes.U16(value)));
            return reply;
        }
    }
}
