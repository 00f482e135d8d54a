// Stand-in of a SCADA server (not the product's server): the handlers of the location's bus,
// UPS, GPS, BNK, battery protection, RTU control and device update tabs, and of the bus values
// that the plant's and group's tabs read and write.
using System;
using System.Linq;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.RemoteCom.Service;

namespace StandIn.Scada
{
    public partial class Session
    {
        partial void AddHandlersBus()
        {
            this.handlers[("BUSKOM", 16)] = this.BusSystems;
            this.handlers[("BUSKOM", 1)] = this.BusValues;
            this.handlers[("USV", 146)] = p => new Bytes().Text(this.site.UpsVendor.Manufacturer, 40).Text(this.site.UpsVendor.Model, 40);
            this.handlers[("USV", 148)] = this.UpsOperatingValue;
            this.handlers[("GPS", 152)] = this.Gps;
            this.handlers[("BNK", 131)] = this.BnkStates;
            this.handlers[("BATPROT", 129)] = p => new Bytes().U8((byte)this.site.BatProts.Count).U8(this.site.BatProts.Keys.ToArray());
            this.handlers[("BATPROT", 0x7E)] = this.BatProt;
            this.handlers[("BATPROT", 0x7F)] = this.BatProtRecords;
            this.handlers[("RTU", 86)] = this.ResetErrorRtuCtrl;
            this.handlers[("RTU", 101)] = p => this.site.RtuCtrlOpValues.Aggregate(new Bytes().U8(this.site.RtuCtrlStatus).F64(this.site.RtuCtrlParams[0]), (reply, value) => reply.F64(value));
            this.handlers[("RTU", 136)] = p => this.site.RtuCtrlParams.Aggregate(new Bytes().U8(this.site.RtuCtrlFlags), (reply, value) => reply.F64(value));
            this.handlers[("RTU", 137)] = this.SetParamsRtuCtrl;
            this.handlers[("RTU", 140)] = p => new Bytes().U8(CommunicationProtocol.GetBytes(this.site.DateRecordRtu, Intervals.Day).ToArray());
            this.handlers[("SPUPDATE", 204)] = p => this.site.DeviceUpdates.Aggregate(new Bytes().U8(0, (byte)this.site.DeviceUpdates.Count), (reply, update) => reply.U8(update.IdDevice, (byte)update.Types, 0));
            this.handlers[("SPUPDATE", CommunicationProtocol.RequestIdExecuteManufacturerUpdate)] = this.ExecuteDeviceUpdate;
        }

        /// <summary>
        /// Bus systems, until the reply ends: address, interrupt, baud rate, UART type, last error
        /// and its plant, error count; with the request's byte (protocol 1.58 on) port and IP (17 bytes).
        /// </summary>
        private Bytes BusSystems(byte[] payload)
        {
            var reply = new Bytes();
            foreach (var bus in this.site.BusSystems)
            {
                reply.U16(bus.Address).U8(bus.Interrupt).U32(bus.BaudRate).U8(bus.UartType, bus.LastErrorCode, bus.LastErrorPlant).U16(bus.ErrorCnt);
                if (payload.Length > 0)
                {
                    reply.U16(bus.Port ?? 0).Text(bus.IpAddress, 17);
                }
            }

            return reply;
        }

        /// <summary>
        /// Bus values of a plant. Request: plant, count of keys, the keys (UInt32), then a Double
        /// for each key written: every key when a value comes for each, else the write keys that a
        /// value follows, in their order. Reply: plant, count of keys read, a Double for each.
        /// </summary>
        private Bytes BusValues(byte[] payload)
        {
            if (!this.site.Plants.Any(plant => plant.Id == payload[0]))
            {
                return Error(ErrorCode.PlantIdInvalid, payload[0]);
            }

            var idx = 2;
            var keys = Enumerable.Range(0, payload[1]).Select(i => payload.ToUInt32(ref idx)).ToList();
            var isWriteAll = payload.Length - idx == 8 * keys.Count;
            var reply = new Bytes().U8(payload[0], 0);
            foreach (var key in keys)
            {
                if (isWriteAll || this.site.KeysBusWrite.Contains(key) && payload.Length - idx >= 8)
                {
                    this.site.BusValues[(payload[0], key)] = payload.ToDouble(ref idx);
                }
                else
                {
                    reply[1]++;
                    var aggregation = this.site.Aggregations.Where(item => item.IdDevice == payload[0]).MaxBy(item => item.DateTime);
                    reply.F64(this.site.BusValues.TryGetValue((payload[0], key), out var value) ? value : aggregation?.Signals.FirstOrDefault(signal => signal.Name == key.ToString())?.Value is double valueSignal ? valueSignal : 0);
                }
            }

            return reply;
        }

        /// <summary>
        /// UPS operating values: error flags (communication, grid supply, battery charge, battery,
        /// UPS, incompatible), 7 bytes, grid and output voltage, frequency, battery voltage.
        /// </summary>
        private Bytes UpsOperatingValue(byte[] payload)
        {
            var ups = this.site.UpsOperatingValue;
            var flags = new[] { ups.IsComErr, ups.IsGridSupplyErr, ups.IsBatteryChargeErr, ups.IsBatteryErr, ups.IsUpsErr, ups.IsIncompatible }.Select((isSet, i) => isSet ? 1 << i : 0).Sum();
            return new Bytes().U8((byte)flags).U8(new byte[7]).F64(ups.GridVoltage).F64(ups.OutputVoltage).F64(ups.Frequency).F64(ups.BatteryVoltage);
        }

        /// <summary>
        /// GPS: offset of winter time to UTC (hours signed, minutes), summer and winter time
        /// changes (week, weekday, month, hour), count of satellites and 6 slots (id, relative
        /// SNR), evaluation mode, time sync, local time flag, weekday, date (the site's clock), time
        /// mode, longitude and latitude (ddmm.mm as Double, hemisphere letter), status, time difference.
        /// </summary>
        private Bytes Gps(byte[] payload)
        {
            var gps = this.site.Gps;
            var now = this.site.Now;
            Bytes Coordinate(Bytes reply, double value, char positive, char negative)
            {
                var degrees = Math.Truncate(Math.Abs(value));
                return reply.F64(degrees * 100 + (Math.Abs(value) - degrees) * 60).U8((byte)(value < 0 ? negative : positive));
            }

            var reply = new Bytes().U8((byte)(sbyte)gps.TimeSpanDiffUtcLocalWinterTime.Hours, (byte)Math.Abs(gps.TimeSpanDiffUtcLocalWinterTime.Minutes));
            foreach (var change in new[] { gps.TimeChangeSummerTime, gps.TimeChangeWinterTime })
            {
                reply.U8(change.Week, change.DayOfWeek, change.Month, change.Hour);
            }

            reply.U8((byte)gps.Satellites.Count);
            gps.Satellites.Concat(Enumerable.Repeat(new Satellite(), 6)).Take(6).ToList().ForEach(satellite => reply.U8(satellite.Id, satellite.RelSnr));
            reply.U8(gps.GpsEvalModus, gps.GpsTimeSync).Bool(!gps.IsUTCTime).U8((byte)now.DayOfWeek).Date(now).U8(gps.GpsTimeModus);
            Coordinate(reply, gps.Wgs84Pos.Longitude, 'E', 'W');
            Coordinate(reply, gps.Wgs84Pos.Latitude, 'N', 'S');
            return reply.U8(gps.GpsStatus).U16(gps.TimeDiff);
        }

        /// <summary>
        /// The BNK's log in blocks: block index, count of blocks, count of entries; each entry
        /// date, status, error, text (81 bytes).
        /// </summary>
        private Bytes BnkStates(byte[] payload)
        {
            var idx = 0;
            var idxBlock = payload.ToUInt16(ref idx);
            var block = Block(this.site.BnkStates, idxBlock, payload.ToUInt16(ref idx), out var cntBlocks);
            var reply = new Bytes().U16(idxBlock).U16(cntBlocks).U16(block.Count);
            block.ForEach(state => reply.Date(state.DateTime).U8(state.Status, state.Error).Text(state.Text, 81));
            return reply;
        }

        /// <summary>
        /// Battery protection of a WEC: WEC, status of its control, 3 bytes, dead band, 2 bytes,
        /// minute base flag, 2 bytes, count of records (UInt16), 4 bytes, latitude, longitude, time zone.
        /// </summary>
        private Bytes BatProt(byte[] payload)
        {
            if (!this.site.BatProts.TryGetValue(payload[0], out var batProt))
            {
                return Error(ErrorCode.PlantIdInvalid, payload[0]);
            }

            var cfg = batProt.Cfg;
            return new Bytes().U8(payload[0], (byte)cfg.StatusCtrl, 0, 0, 0, cfg.DeadBand, 0, 0).Bool(cfg.IsMinuteBase).U8(0, 0).U16(batProt.Items.Count).U32(0)
                .F64(cfg.Latitude).F64(cfg.Longitude).F64(cfg.TimeZone);
        }

        /// <summary>
        /// Battery protection records of a WEC in blocks: WEC, block index, count of entries, count
        /// of blocks; each record index (UInt16), 1 byte, sensor WEC, sensor, compare operator, 2
        /// bytes, start and end year (UInt16), start month and day, end month and day (0: no date),
        /// start and end hour and minute, time indication, 3 bytes, relative start and end, 8
        /// bytes, compare value, hysteresis, control mode and its default, 1 byte, test flag, 4
        /// bytes, user id (UInt32), 4 bytes, information (51 bytes), control group, sun times flag,
        /// 3 bytes, sunrise and sunset (Int32 minutes), 12 bytes, calculated end and start.
        /// </summary>
        private Bytes BatProtRecords(byte[] payload)
        {
            if (!this.site.BatProts.TryGetValue(payload[0], out var batProt))
            {
                return Error(ErrorCode.PlantIdInvalid, payload[0]);
            }

            var idx = 1;
            var idxBlock = payload.ToUInt16(ref idx);
            var block = Block(batProt.Items, idxBlock, payload.ToUInt16(ref idx), out var cntBlocks);
            var reply = new Bytes().U8(payload[0]).U16(idxBlock).U16(block.Count).U16(cntBlocks);
            foreach (var item in block)
            {
                TimeSpan timeStart = item.TimeStart ?? default, timeEnd = item.TimeEnd ?? default;
                reply.U16(item.Index).U8(0, item.IdWecSensor, (byte)item.SensorSource, (byte)item.CompareOperator, 0, 0).U16(item.DateTimeStart?.Year ?? 0).U16(item.DateTimeEnd?.Year ?? 0)
                    .U8((byte)(item.DateTimeStart?.Month ?? 0), (byte)(item.DateTimeStart?.Day ?? 0), (byte)(item.DateTimeEnd?.Month ?? 0), (byte)(item.DateTimeEnd?.Day ?? 0))
                    .U8((byte)timeStart.Hours, (byte)timeStart.Minutes, (byte)timeEnd.Hours, (byte)timeEnd.Minutes, (byte)item.TimeIndication, 0, 0, 0)
                    .F64(item.IntervalRelTimeStart).F64(item.IntervalRelTimeEnd).U8(new byte[8]).F64(item.ValueCompare).F64(item.Hysteresis)
                    .U8((byte)item.CtrlMode, (byte)item.CtrlModeDefault, 0).Bool(item.IsTest).U32(0).U32(item.IdUser).U32(0).Text(item.Information, 51).U8(item.ControlGroup).Bool(item.TimeSunrise != null).U8(0, 0, 0)
                    .U32((uint)(item.TimeSunrise ?? default).TotalMinutes).U32((uint)(item.TimeSunset ?? default).TotalMinutes).U8(new byte[12])
                    .U32((uint)(item.TimeCalcEnd ?? default).TotalMinutes).U32((uint)(item.TimeCalcStart ?? default).TotalMinutes);
            }

            return reply;
        }

        /// <summary>
        /// Resets the error of the RTU control interface (faulty flag, error id and error).
        /// </summary>
        private Bytes ResetErrorRtuCtrl(byte[] payload)
        {
            Array.Clear(this.site.RtuCtrlStatus, 0, 3);
            return new Bytes().U8(0);
        }

        /// <summary>
        /// Sets the parameters of the RTU control interface in the layout of their read: the flags
        /// (the 4th, set use last setpoint, and the 7th and 8th are not kept) and the 20 Doubles.
        /// </summary>
        private Bytes SetParamsRtuCtrl(byte[] payload)
        {
            if (payload.Length != 8 + 8 * this.site.RtuCtrlParams.Length)
            {
                return Error(ErrorCode.DataInvalid);
            }

            foreach (var i in new[] { 0, 1, 2, 4, 5 })
            {
                this.site.RtuCtrlFlags[i] = payload[i];
            }

            var idx = 8;
            for (var i = 0; i < this.site.RtuCtrlParams.Length; i++)
            {
                this.site.RtuCtrlParams[i] = payload.ToDouble(ref idx);
            }

            return new Bytes().U8(0);
        }

        /// <summary>
        /// Executes a pending update of a device: device, update type; the type is no longer pending.
        /// </summary>
        private Bytes ExecuteDeviceUpdate(byte[] payload)
        {
            var idxUpdate = this.site.DeviceUpdates.FindIndex(update => update.IdDevice == payload[0] && (update.Types & (UpdateType)payload[1]) == (UpdateType)payload[1]);
            if (idxUpdate < 0 || payload[1] == 0)
            {
                return Error(ErrorCode.DataInvalid);
            }

            var types = this.site.DeviceUpdates[idxUpdate].Types & ~(UpdateType)payload[1];
            if (types == 0)
            {
                this.site.DeviceUpdates.RemoveAt(idxUpdate);
            }
            else
            {
                this.site.DeviceUpdates[idxUpdate] = (payload[0], types);
            }

            return new Bytes().U8(0);
        }
    }
}
