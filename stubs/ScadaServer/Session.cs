// Stand-in of a SCADA server (not the product's server): one client connection. Each request
// is answered by the handler of its process class and action, from the site's state, in the
// layouts that 009's parsers and 001's legacy requests read; an unknown request gets an error code.
// This file answers the session start, site, clock, SSH, upload and download, plant and
// configuration items, parameters, live values, events, messages, event control, control log,
// notification, TLS, availabilities, aggregations, schedules, setpoints and obstruction lights.
// The handlers of the location's tabs are in Session.Location.cs (overview, server, server
// configuration, customer's rights), Session.Users.cs, Session.Ctrl.cs (parameter changes,
// control device, power management, nav lights' test, farm control), Session.Bus.cs (bus, UPS,
// GPS, BNK, battery protection, RTU, device update, bus values) and Session.Files.cs (downloaded
// files); those of the plant's and group's tabs in Session.Plant.cs and Session.PlantDiag.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.RemoteCom.Service;

namespace StandIn.Scada
{
    /// <summary>
    /// Session of one client: frames, key table, user and the handlers of the requests.
    /// </summary>
    public partial class Session
    {
        private readonly Site site;
        private readonly TcpClient client;
        private readonly Frame frame = new Frame();
        private readonly Dictionary<(string Class, byte Action), Func<byte[], Bytes>> handlers;
        private byte[] keyTableSession;
        private bool isKeyTableAccepted;
        private string userName;
        private UserLevel? userLevel;
        private (string Path, ushort CntBytesBlock, uint CntBytesFile, List<byte> Data) upload;
        private (byte[] Data, ushort CntBytesBlock) download;

        public Session(Site site, TcpClient client, byte[] keyTable)
        {
            this.site = site;
            this.client = client;
            this.frame.Cryptography.SetKeyTable(keyTable);
            this.handlers = new Dictionary<(string, byte), Func<byte[], Bytes>>
            {
                [("REMOTE_COM_INI", 1)] = this.KeyTable,
                [("REMOTE_COM_INI", 2)] = this.AcceptKeyTable,
                [("REMOTE_COM_INI", 3)] = this.Login,
                [("REMOTE_COM_INI", 4)] = p => new Bytes().U8(2, 45).U32(4711).U8((byte)'L', 5, 10),
                [("REMOTE_COM_INI", 5)] = p => new Bytes().U8(1, 70),
                [("REMOTE_COM_INI", 6)] = p => p.Length == 0 ? this.IdsProcess(p) : this.StartDownload(p),
                [("REMOTE_COM_INI", 7)] = p => new Bytes().Bool(false).Bool(false).Bool(false),
                [("REMOTE_COM_INI", 8)] = this.ClientDescription,
                [("REMOTE_COM_INI", 13)] = p => new Bytes().Date(this.site.Now).Bool(this.site.Now.IsDaylightSavingTime()),
                [("REMOTE_COM_INI", 116)] = p => new Bytes().Bool(false).Bool(false),
                [("REMOTE_COM_INI", 176)] = this.TimeChange,
                [("REMOTE_COM_INI", 0x5A)] = this.NotificationSite,
                [("REMOTE_COM", 27)] = p => new Bytes().U32(this.site.Id),
                [("REMOTE_COM", 63)] = p => new Bytes().Text(this.site.Name),
                [("REMOTE_COM", 165)] = p => new Bytes().Text(this.site.UniversallyUniqueIdentifier, 51),
                [("REMOTE_COM", 197)] = p => new Bytes().Bool(this.site.IsShowNotification),
                [("REMOTE_COM", 246)] = this.CertificateTls,
                [("REMOTE_COM", 28)] = p => new Bytes().U8(0),
                [("REMOTE_COM", 88)] = p => new Bytes().U8(1, 4, 0, 2),
                [("REMOTE_COM", 14)] = this.SetClock,
                [("REMOTE_COM", 128)] = this.StartSsh,
                [("REMOTE_COM", 57)] = p => this.StartUpload(p, true),
                [("REMOTE_COM", 87)] = p => this.StartUpload(p, false),
                [("LOAD", 56)] = this.UploadBlock,
                [("LOAD", 6)] = this.DownloadBlock,
                [("PLANTCFG", 120)] = this.CfgsPlant,
                [("PLANTCFG", 123)] = p => this.site.CfgItemNames.TryGetValue((ControlType)p[0], out var names) ? names.Aggregate(new Bytes().U8((byte)names.Count), (reply, name) => reply.Text(name, 18)) : Error(ErrorCode.CtrlTypeInvalid),
                [("PLANTCFG", 119)] = this.CfgItems,
                [("PLANTPAR", 0x8C)] = p => new Bytes().U8(0, (byte)this.site.ParameterSets.Keys.Aggregate(0, (mask, type) => mask | (1 << type))),
                [("PLANTPAR", 0x8E)] = this.VersionParameterSet,
                [("PLANTPAR", 132)] = this.CfgsParameter,
                [("PLANTPAR", 139)] = this.ValueParameter,
                [("PLANTPAR", 136)] = this.WriteParameter,
                [("IFACEL", 0x82)] = this.MeasurementsWec,
                [("IFACEL", 131)] = this.MeasurementsCSBCSa,
                [("IFACEL", 120)] = this.AggregationWec,
                [("PLANTEVENT", 0x89)] = this.EventRt,
                [("PLANTEVENT", 0x8D)] = this.Events,
                [("FAULTMSG", 159)] = this.EventsScada,
                [("FAULTMSG", 147)] = this.Messages,
                [("FAULTMSG", 151)] = p => this.site.MsgTxSettings.Aggregate(new Bytes(), (reply, s) => reply.U8(s.Level, s.AutomTestMsgDayInterval, s.ModemId1).Text(s.Connection1, 26).U8(s.ModemId2).Text(s.Connection2, 26)),
                [("PEVECTR", 168)] = this.CfgsDeviceEventCtrl,
                [("SCADA", 131)] = this.ControlLog,
                [("SCADA", 167)] = this.VersionControlLogDefinitions,
                [("SCADA", 170)] = this.VersionControlLogDefinitions,
                [("SCADA", 171)] = this.VersionControlLogDefinitions,
                [("SCADA", 134)] = this.ControlLogDescriptions,
                [("SCADA", 135)] = p => BlockDefinitions(p, this.site.ControlLogInterfaces, (reply, item) => reply.U8((byte)item.ControlType, item.Id).Text(item.Name, 51)),
                [("SCADA", 136)] = p => BlockDefinitions(p, this.site.ControlLogEnums, (reply, item) => reply.U8((byte)item.ControlType, item.Id).Text(item.Name, 51).U8(0, 0, 0).F64(item.Value)),
                [("AVAIL", 0xB2)] = p => this.Availabilities(p, date => date.Date),
                [("AVAIL", 36)] = this.AvailabilityCurrent,
                [("DATLOG", 0x0A)] = this.AggregationsCurrent,
                [("DATLOG", 0x0B)] = this.AggregationsHist,
                [("CONSUME", 180)] = this.TimeSlots,
                [("CTRPARA", 0x38)] = this.EditScheduleSetpoints,
                [("CTRPARA", 0x39)] = this.SchedulesSetpoint,
                [("PLANTCTR", 0xA2)] = this.ScheduleWecCtrl,
                [("PLANTCTR", 192)] = p => new Bytes().Bool(this.site.CtrlAuthority.IsClassHigh).Bool(this.site.CtrlAuthority.IsClassMedium).Bool(this.site.CtrlAuthority.IsClassLow),
                [("CTRPARA", 0x36)] = this.SetpointsCtrlDevice,
                [("CTRPARA", 0x37)] = this.SetSetpointCtrlDevice,
                [("HAZARD", 170)] = this.NavigationLights,
                [("HAZARD", 171)] = p => new Bytes().U8(this.site.NavigationLightCtrl.BitMaskNavLightCtrlIllum, this.site.NavigationLightCtrl.BitMaskNavLightCtrlVisibility).F64(this.site.NavigationLightCtrl.IlluminationAvg).F64(this.site.NavigationLightCtrl.VisibilityAvg)
            };
            this.AddHandlersLocation();
            this.AddHandlersUsers();
            this.AddHandlersCtrl();
            this.AddHandlersBus();
            this.AddHandlersFiles();
            this.AddHandlersPlant();
            this.AddHandlersPlantDiag();
        }

        // The handlers of the location's, plant's and group's tabs, each group in its own file.
        partial void AddHandlersLocation();

        partial void AddHandlersUsers();

        partial void AddHandlersCtrl();

        partial void AddHandlersBus();

        partial void AddHandlersFiles();

        partial void AddHandlersPlant();

        partial void AddHandlersPlantDiag();

        /// <summary>
        /// Reads requests and writes their replies until the client or the server ends the connection.
        /// </summary>
        public async Task RunAsync(CancellationToken cancellationToken)
        {
            var stream = this.client.GetStream();
            try
            {
                while (!cancellationToken.IsCancellationRequested)
                {
                    foreach (var request in await this.frame.ReadPayloadsAsync(stream, cancellationToken))
                    {
                        var reply = this.Answer(request[0], request[1], request.Skip(2).ToArray());
                        if (this.isKeyTableAccepted)
                        {
                            // The reply to the acceptance is the first frame under the session's table.
                            this.frame.Cryptography.SetKeyTable(this.keyTableSession);
                            this.isKeyTableAccepted = false;
                        }

                        await stream.WriteAsync(this.frame.BuildFrame(reply, request[0], request[1]).ToArray(), cancellationToken);
                    }
                }
            }
            catch (Exception exception) when (exception is IOException || exception is ObjectDisposedException || exception is OperationCanceledException || exception is InvalidOperationException)
            {
            }
            finally
            {
                lock (this.site)
                {
                    this.site.Logins.Remove(this);
                }

                this.client.Dispose();
            }
        }

        public void Close() => this.client.Dispose();

        /// <summary>
        /// Answers a request by the handler of its process class and action; process 0 serves
        /// REMOTE_COM too until the client knows the process ids.
        /// </summary>
        private Bytes Answer(byte idProcess, byte idAction, byte[] payload)
        {
            var namesClass = this.site.Processes.Where(process => process.Id == idProcess).Select(process => process.Class).ToList();
            if (idProcess == 0)
            {
                namesClass.Add("REMOTE_COM");
            }

            foreach (var nameClass in namesClass)
            {
                if (this.handlers.TryGetValue((nameClass, idAction), out var handler))
                {
                    lock (this.site)
                    {
                        return handler(payload);
                    }
                }
            }

            return Error(ErrorCode.ReqInvalid);
        }

        /// <summary>
        /// Id of the site's (first) process of a class.
        /// </summary>
        private byte IdProcess(string nameClass) => this.site.Processes.First(process => process.Class == nameClass).Id;

        private static Bytes Error(ErrorCode errorCode, params byte[] echo) => new Bytes().U8(echo).U8((byte)errorCode);

        /// <summary>
        /// Takes the entries of a block: its index and the count asked for; gives the count of blocks.
        /// </summary>
        private static List<T> Block<T>(IList<T> items, int idxBlock, int cntEntries, out int cntBlocks)
        {
            cntEntries = Math.Max(1, cntEntries);
            cntBlocks = Math.Max(1, (items.Count + cntEntries - 1) / cntEntries);
            return items.Skip(idxBlock * cntEntries).Take(cntEntries).ToList();
        }

        #region Session start

        private Bytes KeyTable(byte[] payload)
        {
            this.keyTableSession = new byte[Cryptography.CntByteKeyTable];
            Random.Shared.NextBytes(this.keyTableSession);
            this.keyTableSession[0] |= 1;
            return new Bytes().U8(this.keyTableSession);
        }

        private Bytes AcceptKeyTable(byte[] payload)
        {
            if (this.keyTableSession == null)
            {
                return Error(ErrorCode.ReqInvalid);
            }

            this.isKeyTableAccepted = true;
            return new Bytes().U8(0);
        }

        /// <summary>
        /// Login: user name (21 bytes), password (11 bytes), level asked for (0xFF: none). The level
        /// granted is the one asked for, at most the user's own (a lower value is the higher level).
        /// </summary>
        private Bytes Login(byte[] payload)
        {
            var idx = 0;
            var name = payload.ToString(ref idx, StringLength.VarChat20);
            var password = payload.ToString(ref idx, 11);
            var levelAsked = (UserLevel)payload.ToByte(ref idx);
            if (!this.site.Users.TryGetValue(name, out var user) || user.Password != password)
            {
                return Error(ErrorCode.NoAccess);
            }

            this.userName = name;
            this.userLevel = levelAsked == UserLevel.Undefined || levelAsked < user.Level ? user.Level : levelAsked;
            this.AddLogin();
            return new Bytes().U8(0, (byte)this.userLevel);
        }

        private Bytes IdsProcess(byte[] payload)
        {
            var reply = new Bytes().U16(this.site.Processes.Count);
            foreach (var process in this.site.Processes)
            {
                reply.Text(process.Class).Text(process.Instance).U8(process.Id);
            }

            return reply;
        }

        private Bytes SetClock(byte[] payload)
        {
            var idx = 0;
            var dateTime = CommunicationProtocol.ToDateTime(payload, ref idx);
            if (dateTime == null)
            {
                return Error(ErrorCode.DataInvalid);
            }

            this.site.OffsetClock = dateTime.Value - DateTime.Now;
            return new Bytes().U8(0);
        }

        /// <summary>
        /// Time synchronisation and switching of the site, with the summer and winter time
        /// switches (last Sunday of March at 2:00 and of October at 3:00) of its clock's year.
        /// </summary>
        private Bytes TimeChange(byte[] payload)
        {
            var now = this.site.Now;
            DateTime LastSunday(int month, int hour)
            {
                var day = new DateTime(now.Year, month, DateTime.DaysInMonth(now.Year, month), hour, 0, 0);
                return day.AddDays(-(int)day.DayOfWeek);
            }
            Bytes ToBytes(DateTime dateTime) => new Bytes().U8(5, 1).U16(dateTime.Year).U8((byte)dateTime.Month, (byte)dateTime.Hour, (byte)dateTime.Day);

            var summer = LastSunday(3, 2);
            var winter = LastSunday(10, 3);
            var status = now >= summer && now < winter ? CurrentTimeStatus.Summertime : CurrentTimeStatus.Wintertime;
            return new Bytes().U8((byte)this.site.TimeSyncMode, (byte)this.site.AutoSwitchingMode, (byte)status).U8(ToBytes(summer).ToArray()).U8(ToBytes(winter).ToArray());
        }

        /// <summary>
        /// The notification: created, start and end (dates), level it is shown to, type, author (21
        /// bytes), message (1001 bytes).
        /// </summary>
        private Bytes NotificationSite(byte[] payload)
        {
            var notification = this.site.Notification;
            var reply = new Bytes();
            foreach (var dateTime in new[] { notification.DateTimeCreated, notification.DateTimeStart, notification.DateTimeEnd })
            {
                reply.U16(dateTime?.Year ?? 0).U8((byte)(dateTime?.Month ?? 0), (byte)(dateTime?.Day ?? 0));
            }

            return reply.U8((byte)(notification.UserLevelShow ?? UserLevel.Undefined), (byte)(notification.NotificationType ?? 0))
                .Text(notification.AuthorUserName, StringLength.VarChat20).Text(notification.Message, StringLength.VarChat1000);
        }

        /// <summary>
        /// The TLS certificate: loaded flag, day and month of its end, padding, thumbprint, year,
        /// padding, serial number.
        /// </summary>
        private Bytes CertificateTls(byte[] payload)
        {
            var certificate = this.site.TlsInfo.Certificate;
            var notAfter = certificate.DateTimeNotAfter;
            return new Bytes().Bool(this.site.TlsInfo.IsCertificateLoaded).U8((byte)(notAfter?.Day ?? 0), (byte)(notAfter?.Month ?? 0), 0)
                .U8(certificate.Thumbprint).U16(notAfter?.Year ?? 0).U16(0).U32(certificate.SerialNumber);
        }

        /// <summary>
        /// Starts the SSH server for a service session or a tunnel: duration in seconds, the tunnel
        /// flag (protocol 1.65 on); the reply is the password of the session.
        /// </summary>
        private Bytes StartSsh(byte[] payload)
        {
            var idx = 0;
            var sessionSsh = (Password: Guid.NewGuid().ToString("N").Substring(0, 12), End: this.site.Now.AddSeconds(payload.ToUInt16(ref idx)), IsTunnel: idx < payload.Length && payload[idx] == 1);
            this.site.SessionsSsh.Add(sessionSsh);
            return new Bytes().Text(sessionSsh.Password);
        }

        private Bytes CfgsPlant(byte[] payload)
        {
            var idx = 1;
            var idxBlock = payload.ToUInt16(ref idx);
            var plants = Block(this.site.Plants.Where(plant => plant.Address >= payload[0]).ToList(), idxBlock, payload.ToUInt16(ref idx), out var cntBlocks);
            var reply = new Bytes().U16(idxBlock).U16(plants.Count).U16(cntBlocks);
            foreach (var plant in plants)
            {
                reply.U8(plant.Id, plant.Address, (byte)plant.Code, plant.BusSystem).U32(plant.SerialNumber).Text(plant.Alias, StringLength.VarChat20)
                    .U16(plant.PowerActiveNominal).U8(plant.IdSpecial).F64(plant.DiameterRotor).Text(plant.IpAddress, 16);
            }

            return reply;
        }

        /// <summary>
        /// Configuration items of a plant: plant, date of the last change, count of failed update
        /// requests, count of items, each item's date and value; dates are year (UInt16), month, day.
        /// </summary>
        private Bytes CfgItems(byte[] payload)
        {
            if (!this.site.CfgItems.TryGetValue(payload[0], out var cfg))
            {
                return Error(ErrorCode.PlantIdInvalid, payload[0]);
            }

            Bytes Day(Bytes reply, DateTime date) => reply.U8(CommunicationProtocol.GetBytes(date, Intervals.Day).ToArray());
            return cfg.Items.Aggregate(Day(new Bytes().U8(payload[0]), cfg.DateTimeChange).U8(cfg.ErrorCntUpdateReq, (byte)cfg.Items.Count), (reply, item) => Day(reply, item.DateTime).F64(item.Value));
        }

        #endregion

        #region Parameters

        private Bytes VersionParameterSet(byte[] payload)
        {
            return this.site.ParameterSets.TryGetValue((byte)(payload[0] - 1), out var set)
                ? new Bytes().U8((byte)set.Version.Major, (byte)set.Version.Minor)
                : Error(ErrorCode.CtrlTypeInvalid);
        }

        private Bytes CfgsParameter(byte[] payload)
        {
            if (!this.site.ParameterSets.TryGetValue(payload[0], out var set))
            {
                return Error(ErrorCode.CtrlTypeInvalid, payload[0]);
            }

            var idx = 1;
            var idxBlock = payload.ToUInt16(ref idx);
            var cfgs = Block(set.Cfgs, idxBlock, payload.ToUInt16(ref idx), out _);
            var reply = new Bytes().U8(payload[0]).U16(idxBlock).U16(cfgs.Count).U16(set.Cfgs.Count);
            foreach (var cfg in cfgs)
            {
                reply.U16(cfg.Key).U8(cfg.DataType, (byte)cfg.Presentation).Bool(cfg.IsWrite).U8((byte)cfg.UserLevelRead, (byte)cfg.UserLevelWrite).Bool(cfg.IsDiscontinued)
                    .U32(0).U16(cfg.IdGroup).U16(cfg.VisibleKey).F64(cfg.Scale).F64(cfg.Offset)
                    .Text(cfg.NameShort, 21).Text(cfg.Description, 71).Text(cfg.Unit, 11).U8(0);
            }

            return reply;
        }

        private Bytes ValueParameter(byte[] payload)
        {
            var key = BitConverter.ToUInt16(payload, 1);
            return this.site.ParameterValues.TryGetValue((payload[0], key), out var value)
                ? new Bytes().U8(payload[0]).U16(key).U8(new byte[40]).F64(value)
                : Error(ErrorCode.DataKeyInvalid, payload[0]).U16(key);
        }

        /// <summary>
        /// Writes a parameter of a plant: only a writable one, by a user of its write level or
        /// higher; the write goes into the control log and the parameter changes.
        /// </summary>
        private Bytes WriteParameter(byte[] payload)
        {
            var idx = 1;
            var key = payload.ToUInt16(ref idx);
            var value = payload.ToDouble(ref idx);
            var cfg = this.site.ParameterSetOfPlant.TryGetValue(payload[0], out var type) ? this.site.ParameterSets[type].Cfgs.FirstOrDefault(item => item.Key == key) : null;
            if (cfg == null)
            {
                return Error(ErrorCode.DataKeyInvalid, payload[0]);
            }

            if (!cfg.IsWrite || this.userLevel == null || this.userLevel > cfg.UserLevelWrite)
            {
                return Error(ErrorCode.NoAuthorization, payload[0]);
            }

            this.site.ParameterValues[(payload[0], key)] = value;
            this.site.ControlLog.Add(new ControlLogItem { DateTime = this.site.Now, IdPlantSource = payload[0], IdPlantCtrl = payload[0], IdInterface = 1, IdSetpoint = (byte)key, ControlTypeSetpoint = this.site.Plants.Single(plant => plant.Id == payload[0]).Code, UserName = this.userName, SetPoint = value });
            this.site.ParameterChanges.Add(new ParameterPlant { IdDevice = payload[0], Key = key, DateTimeChange = this.site.Now, UserName = this.userName, ControlType = (ControlType)type, Value = value });
            return new Bytes().U8(payload[0], 0);
        }

        #endregion

        #region Measurements and events

        private Bytes MeasurementsWec(byte[] payload)
        {
            if (!this.site.MeasurementsWec.TryGetValue(payload[0], out var values))
            {
                return Error(ErrorCode.PlantIdInvalid, payload[0]);
            }

            var reply = new Bytes().U8(payload[0], 0).Date(this.site.Now, true).U8((byte)values.Count);
            foreach (var value in values)
            {
                reply.Text(value.Key).F64(value.Value);
            }

            return reply;
        }

        private Bytes MeasurementsCSBCSa(byte[] payload)
        {
            if (!this.site.MeasurementsCSBCSa.TryGetValue(payload[0], out var values))
            {
                return Error(ErrorCode.PlantIdInvalid, payload[0]);
            }

            var reply = new Bytes().U8(payload[0], 0).Date(this.site.Now, true);
            values.ToList().ForEach(value => reply.F64(value));
            return reply;
        }

        /// <summary>
        /// Aggregate of the WECs (the plants with WEC live values), which all communicate: active
        /// power summed, nominal power summed as its maximum, wind speed averaged, the share of WECs
        /// without an error message as availability; no reactive power or wind direction is kept
        /// (cos phi 1).
        /// </summary>
        private Bytes AggregationWec(byte[] payload)
        {
            var wecs = this.site.Plants.Where(plant => this.site.MeasurementsWec.ContainsKey(plant.Id)).ToList();
            var measurements = wecs.Select(wec => this.site.MeasurementsWec[wec.Id]).ToList();
            var cntAvailable = wecs.Count(wec => !(this.site.EventsRt.TryGetValue(wec.Id, out var e) && e.IsErrorMsg == true));
            return new Bytes().U8(0).F64(measurements.Sum(values => values["PowerActive"])).F64(wecs.Sum(wec => (double)wec.PowerActiveNominal)).F64(0).F64(1)
                .F64(measurements.Average(values => values["WindSpeed"])).F64(0).F64(100.0 * cntAvailable / wecs.Count).F64(100).F64(wecs.Count);
        }

        private Bytes EventRt(byte[] payload)
        {
            if (!this.site.EventsRt.TryGetValue(payload[0], out var e))
            {
                return Error(ErrorCode.PlantIdInvalid, payload[0]);
            }

            return new Bytes().U8(payload[0], 0).U16(e.StatusMain ?? 0).U16(e.StatusAdditional ?? 0).Bool(e.IsErrorMsg).U16(e.InfoMain ?? 0).U16(e.InfoAdditional ?? 0)
                .Bool(e.IsWarnMsg).Bool(e.IsService).U16(e.IdUser ?? 0).U8(0).U16(0);
        }

        /// <summary>
        /// Status history of a plant, in blocks; the last block holds fewer entries than asked for.
        /// </summary>
        private Bytes Events(byte[] payload)
        {
            if (!this.site.Events.TryGetValue(payload[0], out var events))
            {
                return Error(ErrorCode.PlantIdInvalid, payload[0]);
            }

            var idx = 1;
            var idxBlock = payload.ToUInt16(ref idx);
            var block = Block(events, idxBlock, payload.ToUInt16(ref idx), out _);
            var reply = new Bytes().U8(payload[0]).U16(idxBlock).U16(block.Count);
            foreach (var e in block)
            {
                reply.Date(e.DateTime).U16(e.IdUser ?? 0).U16(e.StatusMain ?? 0).U16(e.StatusAdditional ?? 0).Bool(e.IsService).Bool(e.IsErrorMsg)
                    .U16(e.InfoMain ?? 0).U16(e.InfoAdditional ?? 0).Bool(e.IsWarnMsg).Bool(e.IsAdditionalInformation).Bool(e.IsTrigLogEvent).F64(e.MeasurementValue);
            }

            return reply;
        }

        private Bytes EventsScada(byte[] payload)
        {
            var idx = 0;
            var idxBlock = payload.ToUInt16(ref idx);
            var block = Block(this.site.EventsScada, idxBlock, payload.ToUInt16(ref idx), out var cntBlocks);
            var reply = new Bytes().U16(idxBlock).U16(block.Count).U16(cntBlocks);
            foreach (var e in block)
            {
                reply.U32(e.Index).Date(e.DateTime).U16(e.StatusMain ?? 0).U16(e.StatusAdditional ?? 0).U16(e.InfoMain ?? 0).U16(e.InfoAdditional ?? 0)
                    .Bool(e.IsErrorMsg).Bool(e.IsWarnMsg).Bool(e.IsActive);
            }

            return reply;
        }

        /// <summary>
        /// Messages, one per block, the blocks counted from 1: block index, count of entries, the message.
        /// </summary>
        private Bytes Messages(byte[] payload)
        {
            var idx = 0;
            var idxBlock = payload.ToUInt16(ref idx);
            var block = Block(this.site.Messages, idxBlock - 1, 1, out _);
            var reply = new Bytes().U16(idxBlock).U16(block.Count);
            foreach (var m in block)
            {
                reply.Date(m.Event.DateTime).U8(m.IdDevice).U16(m.Event.StatusMain ?? 0).U16(m.Event.StatusAdditional ?? 0).U16(m.Event.InfoMain ?? 0).U16(m.Event.InfoAdditional ?? 0)
                    .Bool(m.Event.IsErrorMsg).Bool(m.Event.IsWarnMsg).Text(m.Text, 200).Bool(m.IsTelephoneNumber1).Bool(m.IsTelephoneNumber2).Bool(m.IsTelephoneNumber3).Bool(m.IsActive);
            }

            return reply;
        }

        /// <summary>
        /// Event control configurations, one per block: block index, count of entries, the configuration.
        /// </summary>
        private Bytes CfgsDeviceEventCtrl(byte[] payload)
        {
            var idx = 0;
            var idxBlock = payload.ToUInt16(ref idx);
            var block = Block(this.site.CfgsDeviceEventCtrl, idxBlock, 1, out _);
            var reply = new Bytes().U16(idxBlock).U16(block.Count);
            foreach (var c in block)
            {
                reply.U16(c.YearStart).U8(c.MonthStart, c.DayStart, (byte)c.TimeSpanStart.Hours, (byte)c.TimeSpanStart.Minutes).U16(c.YearEnd).U8(c.MonthEnd, c.DayEnd, (byte)c.TimeSpanEnd.Hours, (byte)c.TimeSpanEnd.Minutes)
                    .U8(c.IdDeviceSensor, c.DeviceGroupSensor).U16(c.EventSensor.StatusMain ?? 0).U16(c.EventSensor.StatusAdditional ?? 0).Bool(c.EventSensor.IsErrorMsg).U8(0)
                    .U16(c.EventSensor.InfoMain ?? 0).U16(c.EventSensor.InfoAdditional ?? 0).Bool(c.EventSensor.IsWarnMsg).U8(c.CtrlTypeActuator, c.IdDeviceActuator, c.DeviceGroupActuator).F64(c.ValueActuator)
                    .Text(c.MessageActuator, 51).U8(c.IdDeviceSensor2, c.DeviceGroupSensor2).Bool(c.IsForce).U16(0);
                c.Values.Concat(Enumerable.Repeat(string.Empty, 20)).Take(20).ToList().ForEach(value => reply.Text(value, 66));
            }

            return reply;
        }

        /// <summary>
        /// Control log in blocks of 16 entries: block index, count of blocks, count of entries, entries.
        /// </summary>
        private Bytes ControlLog(byte[] payload)
        {
            var idx = 0;
            var idxBlock = payload.ToUInt16(ref idx);
            var block = Block(this.site.ControlLog, idxBlock, 16, out var cntBlocks);
            var reply = new Bytes().U16(idxBlock).U16(cntBlocks).U16(block.Count);
            foreach (var item in block)
            {
                var dateTime = item.DateTime ?? default;
                reply.U8((byte)dateTime.Month, (byte)dateTime.Day, (byte)dateTime.Hour, (byte)dateTime.Minute, (byte)dateTime.Second)
                    .U8(item.IdPlantSource ?? 0xFF, item.IdPlantCtrl ?? 0xFF, (byte)(item.ControlTypePlantSource ?? (ControlType)0xFF), (byte)(item.ControlTypePlantCtrl ?? (ControlType)0xFF), item.IdInterface)
                    .U16(0).U8(item.IdProcessSource ?? 0xFF, item.IdProcessCtrl ?? 0xFF, (byte)item.ControlTypeSetpoint, item.IdSetpoint, (byte)(item.ErrorCode ?? 0))
                    .Text(item.UserName, 21).U16(0).U16(dateTime.Year).U16(dateTime.Millisecond).U16(item.ServiceCode ?? 0xFFFF).U16(item.IdGroup ?? 0xFFFF).F64(item.SetPoint);
            }

            return reply;
        }

        private Bytes VersionControlLogDefinitions(byte[] payload)
        {
            var version = this.site.VersionControlLogDefinitions;
            return new Bytes().U8((byte)version.Major, (byte)version.Minor, (byte)version.Build, (byte)version.Revision);
        }

        /// <summary>
        /// Descriptions of the control log's setpoints: the parameters of the plants' parameter sets,
        /// by the plant's control type and the parameter's key; name in 11 bytes as this server's
        /// protocol (below 1.73) gives it.
        /// </summary>
        private Bytes ControlLogDescriptions(byte[] payload)
        {
            var descriptions = this.site.Plants.Where(plant => this.site.ParameterSetOfPlant.ContainsKey(plant.Id))
                .SelectMany(plant => this.site.ParameterSets[this.site.ParameterSetOfPlant[plant.Id]].Cfgs.Select(cfg => (plant.Code, Cfg: cfg)))
                .DistinctBy(item => (item.Code, item.Cfg.Key)).ToList();
            return BlockDefinitions(payload, descriptions, (reply, item) => reply.U8(0, (byte)item.Code, (byte)item.Cfg.Key)
                .Text(item.Cfg.NameShort, 11).Text(item.Cfg.Unit, 11).Text(item.Cfg.Description, 51).U8(new byte[36]));
        }

        /// <summary>
        /// A block of control log definitions: block index, count of entries, entries.
        /// </summary>
        private static Bytes BlockDefinitions<T>(byte[] payload, IList<T> items, Action<Bytes, T> write)
        {
            var idx = 0;
            var idxBlock = payload.ToUInt16(ref idx);
            var block = Block(items, idxBlock, payload.ToUInt16(ref idx), out _);
            var reply = new Bytes().U16(idxBlock).U16(block.Count);
            block.ForEach(item => write(reply, item));
            return reply;
        }

        #endregion

        #region Availabilities and aggregations

        /// <summary>
        /// Availabilities of a device (0: all) in a plant group (0: any) from the period of the date
        /// asked for (or all), in blocks; the site's days summed per period, each entry dated at the
        /// start of its period (<paramref name="start"/>: of a day for AVAIL 0xB2).
        /// </summary>
        private Bytes Availabilities(byte[] payload, Func<DateTime, DateTime> start)
        {
            var idx = 2;
            var idxBlock = payload.ToUInt16(ref idx);
            var cntEntries = payload.ToUInt16(ref idx);
            var dateFrom = idx < payload.Length ? start(new DateTime(payload.ToUInt16(ref idx), payload[idx++], payload[idx++])) : DateTime.MinValue;
            var availabilities = this.site.Availabilities.Where(item => (payload[0] == 0 || item.IdDevice == payload[0]) && (payload[1] == 0 || (byte)this.site.Plants.Single(plant => plant.Id == item.IdDevice).Code.GetPlantGroup() == payload[1]))
                .GroupBy(item => (item.IdDevice, Start: start(item.DateTime.Value))).Where(group => group.Key.Start >= dateFrom)
                .Select(group => new Availability { IdDevice = group.Key.IdDevice, DateTime = group.Key.Start, SecondsTTime = Enumerable.Range(0, 6).Select(i => (uint)group.Sum(item => (long)item.SecondsTTime[i])).ToList() }).ToList();
            var block = Block(availabilities, idxBlock, cntEntries, out var cntBlocks);
            var reply = new Bytes().U8(payload[0], payload[1]).U16(idxBlock).U16(block.Count).U16(cntBlocks).U8(payload.Skip(6).ToArray());
            foreach (var availability in block)
            {
                var date = availability.DateTime.Value;
                reply.U8(availability.IdDevice).U16(date.Year).U8((byte)date.Month, (byte)date.Day);
                availability.SecondsTTime.ForEach(seconds => reply.U32(seconds));
                reply.U8(0);
            }

            return reply;
        }

        /// <summary>
        /// Current availability of a device: device, status, status memories of T5 and of service,
        /// unknown flag, stacking count of T5, start (DOS date), the 5 time classes' seconds since
        /// then and in the running year, month, day and hour.
        /// </summary>
        private Bytes AvailabilityCurrent(byte[] payload)
        {
            if (!this.site.AvailabilitiesCurrent.TryGetValue(payload[0], out var a))
            {
                return Error(ErrorCode.PlantIdInvalid, payload[0]);
            }

            var reply = new Bytes().U8(payload[0], a.Status, a.StatusMemoryT5, a.StatusMemoryService).Bool(a.IsStatusUnkown).U8(a.StackingCntT5).DateDos(a.DateTimeStart.Value, false);
            new[] { a.SecondsTTimeAbsolut, a.SecondsTTimes[Intervals.Year], a.SecondsTTimes[Intervals.Month], a.SecondsTTimes[Intervals.Day], a.SecondsTTimes[Intervals.Hour] }.SelectMany(seconds => seconds).ToList().ForEach(seconds => reply.U32(seconds));
            return reply;
        }

        /// <summary>
        /// Historic aggregations of a device (0: all) from the date asked for; without a date the
        /// average of each device. Request: interval, device, date flag, date, count and ids of
        /// devices, count and ids of signals, block index, entries per block.
        /// </summary>
        private Bytes AggregationsHist(byte[] payload)
        {
            var idx = 3;
            var dateFrom = CommunicationProtocol.ToDateTime(payload, ref idx);
            idx += 1 + payload[idx];
            var idsSignal = Enumerable.Range(0, payload.ToByte(ref idx)).Select(i => payload.ToUInt32(ref idx).ToString()).ToList();
            var idxBlock = payload.ToUInt16(ref idx);
            var aggregations = this.site.Aggregations.Where(item => payload[1] == 0 || item.IdDevice == payload[1]).ToList();
            if (payload[2] == 1)
            {
                aggregations = aggregations.Where(item => item.DateTime >= dateFrom).ToList();
            }
            else
            {
                aggregations = aggregations.GroupBy(item => item.IdDevice).Select(group =>
                {
                    var average = new Aggregation { IdDevice = group.Key, CntError = (byte)group.Sum(item => item.CntError ?? 0), CntSamples = (uint)group.Sum(item => item.CntSamples ?? 0), DateTime = group.First().DateTime };
                    average.Signals.AddRange(group.SelectMany(item => item.Signals).GroupBy(signal => signal.Name).Select(signals => new Signal { Name = signals.Key, Value = signals.Average(signal => (double)signal.Value) }));
                    return average;
                }).ToList();
            }

            var block = Block(aggregations, idxBlock, payload.ToUInt16(ref idx), out var cntBlocks);
            return Aggregations(new Bytes().U16(idxBlock).U16(block.Count).U16(cntBlocks), block, idsSignal);
        }

        /// <summary>
        /// Current aggregations: the latest of each device asked for (the site keeps ten-minute
        /// values). Request: interval, count and ids of devices, count and ids of signals.
        /// </summary>
        private Bytes AggregationsCurrent(byte[] payload)
        {
            var idx = 1;
            var idsDevice = Enumerable.Range(0, payload.ToByte(ref idx)).Select(i => payload.ToByte(ref idx)).ToList();
            var idsSignal = Enumerable.Range(0, payload.ToByte(ref idx)).Select(i => payload.ToUInt32(ref idx).ToString()).ToList();
            var aggregations = idsDevice.Select(id => this.site.Aggregations.Where(item => item.IdDevice == id).MaxBy(item => item.DateTime)).Where(item => item != null).ToList();
            return Aggregations(new Bytes().U16(aggregations.Count), aggregations, idsSignal);
        }

        /// <summary>
        /// Adds the aggregations: device, count of errors and of samples, date, one Double per signal asked for (NaN: none).
        /// </summary>
        private static Bytes Aggregations(Bytes reply, List<Aggregation> aggregations, List<string> idsSignal)
        {
            foreach (var aggregation in aggregations)
            {
                reply.U8(aggregation.IdDevice ?? 0, aggregation.CntError ?? 0).U32(aggregation.CntSamples ?? 0).Date(aggregation.DateTime);
                idsSignal.ForEach(id => reply.F64(aggregation.Signals.FirstOrDefault(signal => signal.Name == id)?.Value is double value ? value : double.NaN));
            }

            return reply;
        }

        #endregion

        #region Files, time slots, schedules and obstruction lights

        /// <summary>
        /// Starts an upload: block size (even, at most the one asked for), file size, directory and
        /// file name. Without overwrite an existing file is refused.
        /// </summary>
        private Bytes StartUpload(byte[] payload, bool isOverwrite)
        {
            var idx = 1;
            var cntBytesBlock = payload.ToUInt16(ref idx);
            var cntBytesFile = payload.ToUInt32(ref idx);
            idx += 4;
            var path = payload.ToString(ref idx).TrimEnd('/') + "/" + payload.ToString(ref idx);
            if (!isOverwrite && this.site.Files.ContainsKey(path))
            {
                return Error(ErrorCode.FileExists);
            }

            this.upload = (path, Math.Min(cntBytesBlock, (ushort)4096), cntBytesFile, new List<byte>());
            return new Bytes().U8(this.IdProcess("LOAD"), 0).U16(this.upload.CntBytesBlock).U32(cntBytesFile).U16(0).U16(0).Text(path);
        }

        private Bytes UploadBlock(byte[] payload)
        {
            var idx = 0;
            var idxBlock = payload.ToUInt32(ref idx);
            if (this.upload.Data == null || idxBlock * this.upload.CntBytesBlock != this.upload.Data.Count)
            {
                return Error(ErrorCode.BlockIdInvalid);
            }

            this.upload.Data.AddRange(payload.Skip(5));
            if (this.upload.Data.Count >= this.upload.CntBytesFile)
            {
                this.site.Files[this.upload.Path] = this.upload.Data.ToArray();
                this.upload = default;
            }

            return new Bytes().U32(idxBlock);
        }

        /// <summary>
        /// Starts the download of a file (action 6 with data; without data it asks for the process
        /// ids): compression, block size, directory and file name. The reply is the upload start's:
        /// loading process, compression, block size, file size, DOS date and time, path.
        /// </summary>
        private Bytes StartDownload(byte[] payload)
        {
            var idx = 1;
            var cntBytesBlock = payload.ToUInt16(ref idx);
            var path = payload.ToString(ref idx).TrimEnd('/') + "/" + payload.ToString(ref idx);
            return this.site.Files.TryGetValue(path, out var data) ? this.StartDownload(path, data, cntBytesBlock) : Error(ErrorCode.FileNotAvail);
        }

        /// <summary>
        /// Starts the download of the file's data in blocks of the size asked for (at most 4096).
        /// </summary>
        private Bytes StartDownload(string path, byte[] data, ushort cntBytesBlock)
        {
            cntBytesBlock = Math.Min(cntBytesBlock, (ushort)4096);
            this.download = (data, cntBytesBlock);
            return new Bytes().U8(this.IdProcess("LOAD"), 0).U16(cntBytesBlock).U32((uint)data.Length).DateDos(this.site.Now).Text(path);
        }

        /// <summary>
        /// A block of the file being downloaded: block index, last-block flag, the bytes.
        /// </summary>
        private Bytes DownloadBlock(byte[] payload)
        {
            var idx = 0;
            var idxBlock = payload.ToUInt32(ref idx);
            var start = (long)idxBlock * this.download.CntBytesBlock;
            if (this.download.Data == null || start >= this.download.Data.Length)
            {
                return Error(ErrorCode.BlockIdInvalid);
            }

            var block = this.download.Data.Skip((int)start).Take(this.download.CntBytesBlock).ToArray();
            return new Bytes().U32(idxBlock).Bool(start + block.Length >= this.download.Data.Length).U8(block);
        }

        /// <summary>
        /// Power management time slots of a group: read (group id alone) or create, change or
        /// delete one (group, index, delete flag, start, end, weekday, active power).
        /// </summary>
        private Bytes TimeSlots(byte[] payload)
        {
            if (!this.site.TimeSlots.TryGetValue(payload[0], out var slots))
            {
                return Error(ErrorCode.DataInvalid);
            }

            if (payload.Length == 1)
            {
                var reply = new Bytes().U8(payload[0], 0, (byte)slots.Count);
                foreach (var slot in slots)
                {
                    reply.U8(ToBytes(slot.TimeStart)).U8(ToBytes(slot.TimeEnd)).U8((byte)slot.Weekday, 0).U16(slot.SetpointPowerActive).Text(slot.UserName, StringLength.VarChat20).U8(0);
                }

                return reply;
            }

            int idx = 1, idxSlot = payload.ToByte(ref idx);
            if (payload.ToBool(ref idx))
            {
                if (idxSlot >= slots.Count)
                {
                    return Error(ErrorCode.WrongIndex);
                }

                slots.RemoveAt(idxSlot);
                return new Bytes().U8(0);
            }

            var timeSlot = new PowerMgmtTimeSlot { IdGroup = payload[0], TimeStart = ToTime(payload, ref idx), TimeEnd = ToTime(payload, ref idx), Weekday = (Weekday)payload.ToByte(ref idx), SetpointPowerActive = payload.ToUInt16(ref idx), UserName = this.userName };
            if (idxSlot < slots.Count)
            {
                slots[idxSlot] = timeSlot;
            }
            else
            {
                slots.Add(timeSlot);
            }

            return new Bytes().U8(0);
        }

        /// <summary>
        /// Scheduled setpoints: create one (plant, the 7 setpoints as Doubles, date and time) or
        /// delete one by index (plant, index; 0xFF: all).
        /// </summary>
        private Bytes EditScheduleSetpoints(byte[] payload)
        {
            if (!this.site.SchedulesSetpoint.TryGetValue(payload[0], out var schedule))
            {
                return Error(ErrorCode.PlantIdInvalid, payload[0]);
            }

            if (payload.Length == 2)
            {
                if (payload[1] == 0xFF)
                {
                    schedule.Clear();
                }
                else if (payload[1] < schedule.Count)
                {
                    schedule.RemoveAt(payload[1]);
                }
                else
                {
                    return Error(ErrorCode.WrongIndex, payload[0]);
                }

                return new Bytes().U8(payload[0], 0);
            }

            var idx = 1;
            var values = Enumerable.Range(0, 7).Select(i => payload.ToDouble(ref idx)).ToArray();
            var dateTime = CommunicationProtocol.ToDateTime(payload, ref idx);
            if (dateTime == null)
            {
                return Error(ErrorCode.DataInvalid, payload[0]);
            }

            schedule.Add(new ScheduleSetpoint { IdPlant = payload[0], DateTime = dateTime, UserName = this.userName, PowerActiveRel = values[0], PowerReactiveRel = values[1], PowerReactive_PowerActive = values[2], Voltage = values[3], FrequencyPower = values[4], ModePowerActive = values[5], ModeReactivePower = values[6] });
            schedule.Sort((a, b) => Nullable.Compare(a.DateTime, b.DateTime));
            return new Bytes().U8(payload[0], 0);
        }

        private Bytes SchedulesSetpoint(byte[] payload)
        {
            if (!this.site.SchedulesSetpoint.TryGetValue(payload[0], out var schedule))
            {
                return Error(ErrorCode.PlantIdInvalid, payload[0]);
            }

            var reply = new Bytes().U8(payload[0], 0, (byte)schedule.Count);
            foreach (var item in schedule)
            {
                reply.Date(item.DateTime).U8(0).Text(item.UserName, 21).U8(0, 0, 0);
                new[] { item.PowerActiveRel, item.PowerReactiveRel, item.PowerReactive_PowerActive, item.Voltage, item.FrequencyPower, item.ModePowerActive, item.ModeReactivePower }.ToList().ForEach(value => reply.F64(value ?? double.NaN));
            }

            return reply;
        }

        /// <summary>
        /// Obstruction lights in blocks: block index, count of blocks, count of entries, entries.
        /// </summary>
        private Bytes NavigationLights(byte[] payload)
        {
            var idx = 0;
            var idxBlock = payload.ToUInt16(ref idx);
            var block = Block(this.site.NavigationLights, idxBlock, payload.ToUInt16(ref idx), out var cntBlocks);
            var reply = new Bytes().U16(idxBlock).U16(cntBlocks).U16(block.Count);
            var ctrl = this.site.NavigationLightCtrl;
            foreach (var light in block)
            {
                reply.U8(light.IdDevice).Bool(light.IsValueInit).U8(light.IlluminationInst, light.IlluminationQual, ctrl.BitMaskNavLightCtrlIllum, light.IlluminationErrorCnt)
                    .U8(light.VisibilityInst, light.VisibilityQual, ctrl.BitMaskNavLightCtrlVisibility, light.VisibilitySampleCnt).U8(new byte[6])
                    .F64(ctrl.IlluminationAvg).F64(ctrl.VisibilityAvg).F64(light.VisibilityValue);
            }

            return reply;
        }

        /// <summary>
        /// Control schedule of a WEC in blocks: error code, block index, count of entries, two
        /// bytes; per entry date and time, plant, plant type, control value, two bytes, the stop
        /// flags, the three external stops (off, start, stop), the user (21 bytes) and 17 bytes.
        /// </summary>
        private Bytes ScheduleWecCtrl(byte[] payload)
        {
            if (!this.site.SchedulesWecCtrl.TryGetValue(payload[0], out var schedule))
            {
                return Error(ErrorCode.PlantIdInvalid);
            }

            var idx = 1;
            var idxBlock = payload.ToUInt16(ref idx);
            var block = Block(schedule, idxBlock, payload.ToUInt16(ref idx), out _);
            var reply = new Bytes().U8(0).U16(idxBlock).U16(block.Count).U16(0);
            foreach (var item in block)
            {
                var action = item.CtrlAction;
                reply.Date(item.DateTime).U8(action.IdPlant, action.TypePlant, (byte)action.CtrlValue).U16(0).Bool(action.Is90DegreeStop).Bool(action.IsStopGradient).Bool(action.IsStopForce)
                    .Bool(action.StopExtern == StopExtern.Off).Bool(action.StopExtern == StopExtern.Start).Bool(action.StopExtern == StopExtern.Stop).Text(item.NameUser, StringLength.VarChat20).U8(new byte[17]);
            }

            return reply;
        }

        /// <summary>
        /// Setpoints of the 5 controllers: quality flag and 7 bytes, then current, loaded and
        /// nominal values and the modes as 17 Doubles; the reply names no plant.
        /// </summary>
        private Bytes SetpointsCtrlDevice(byte[] payload)
        {
            var reply = new Bytes();
            foreach (var s in this.site.SetpointsCtrlDevice)
            {
                reply.Bool(s.IsQuality).U8(new byte[7]);
                new[] { s.SetpointCurrentPowerAct, s.SetpointLoadedPowerAct, s.NominalPowerAct, s.SetpointCurrentPowerReact, s.SetpointLoadedPowerReact, s.NominalPowerReact, s.SetpointCurrentPowerReact_PowerAct,
                    s.SetpointLoadedPowerReact_PowerAct, s.SetpointCurrentVoltage, s.SetpointLoadedVoltage, s.NominalVoltage, s.SetpointCurrentPowerActFreq, s.SetpointLoadedPowerActFreq,
                    s.CurrentModePowerAct, s.LoadedModePowerAct, s.CurrentModePowerReact, s.LoadedModePowerReact }.ToList().ForEach(value => reply.F64(value ?? 0));
            }

            return reply;
        }

        /// <summary>
        /// Sets the current setpoints of the controller of a plant: plant, then active and reactive
        /// power, power factor, voltage, frequency power and the two modes as Doubles.
        /// </summary>
        private Bytes SetSetpointCtrlDevice(byte[] payload)
        {
            var setpoint = this.site.SetpointsCtrlDevice.FirstOrDefault(item => item.IdPlant != 0 && item.IdPlant == payload[0]);
            if (setpoint == null)
            {
                return Error(ErrorCode.PlantIdInvalid, payload[0]);
            }

            var idx = 1;
            setpoint.SetpointCurrentPowerAct = payload.ToDouble(ref idx);
            setpoint.SetpointCurrentPowerReact = payload.ToDouble(ref idx);
            setpoint.SetpointCurrentPowerReact_PowerAct = payload.ToDouble(ref idx);
            setpoint.SetpointCurrentVoltage = payload.ToDouble(ref idx);
            setpoint.SetpointCurrentPowerActFreq = payload.ToDouble(ref idx);
            setpoint.CurrentModePowerAct = (byte)payload.ToDouble(ref idx);
            setpoint.CurrentModePowerReact = (byte)payload.ToDouble(ref idx);
            return new Bytes().U8(payload[0], 0);
        }

        private static Time ToTime(byte[] bytes, ref int idx) => new Time { Year = bytes.ToUInt16(ref idx), Month = bytes.ToByte(ref idx), Day = bytes.ToByte(ref idx), Hour = bytes.ToByte(ref idx), Minute = bytes.ToByte(ref idx) };

        private static byte[] ToBytes(Time time) => new Bytes().U16(time.Year ?? 0xFFFF).U8(time.Month ?? 0xFF, time.Day ?? 0xFF, time.Hour ?? 0xFF, time.Minute ?? 0xFF).ToArray();

        #endregion
    }
}
