/*
 * Drives a ScadaServer on loopback TCP with the same calls the client program makes and checks the
 * replies: login and session data, parameters, live values, aggregates, events and logs, file
 * transfers, SSH sessions, schedules and error codes. xUnit builds a new instance of the class for
 * each test, so each test starts its own server in the field initializer and disposes it
 * afterwards, and site data changed by one test never reaches another. Each test first calls
 * ConnectAsync, which opens a Session and runs the session start in the program's order. Legacy
 * protocol objects go through Session.RequestAsync, which builds, encrypts and sends rounds of
 * requests until the object leaves the pending state. Tests also set or read the server's Site
 * directly, to prepare state or to check what a request stored.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.RemoteCom.Service;
using StandIn.Scada;
using Xunit;
using DateTime = System.DateTime;
using Range = MELTELIO.SCADA.RemoteCom.Service.Range;
using Version = System.Version;

namespace MELTELIO.SCADA.Tests
{
    /// <summary>
    /// 009's session and job requests against the SCADA server stand-in on loopback, in the calls the program makes.
    /// </summary>
    public class ScadaServerTests : System.IDisposable
    {
        /// <summary>
        /// Both the server and every Session start from this same array, so the first encrypted
        /// frames of a connection match on both ends; it is computed, so it is the same in every
        /// run.
        /// </summary>
        internal static readonly byte[] KeyTableStart = Enumerable.Range(0, 256).Select(i => (byte)(i * 37 + 11)).ToArray();

        /// <summary>
        /// The field holds the result of Start, so the server is already listening when the test
        /// method runs.
        /// </summary>
        private readonly ScadaServer server = new ScadaServer(KeyTableStart).Start();

        /// <summary>
        /// xUnit calls Dispose on IDisposable test classes after each test, so each test's server
        /// ends with it.
        /// </summary>
        public void Dispose() => this.server.Dispose();

        [Fact]
        public async Task ConnectGivesUserLevelServerProcessesAndPlants()
        {
            // The service login; the second connect further down uses the same user with a wrong
            // password.
            var session = await this.ConnectAsync("service", "secret");

            Assert.Equal(UserLevel.Service1, session.UserLevel);
            Assert.Equal(new Version(2, 45), session.Server.VersionServer.Version);
            Assert.Equal(new Version(1, 70), session.VersionProtocol);
            // 42 is the site's id; the Cfgs tab test builds its LocationScada with the same
            // number.
            Assert.Equal(42u, await session.AcquireIdAsync());
            Assert.Equal("Stand-in site", await session.AcquireNameAsync());
            Assert.Equal(new Version(1, 4, 0, 2), await session.AcquireVersionBusComAsync());
            Assert.NotNull((await session.AcquireCfgDateTimeAsync()).DateTime);
            var plants = await session.AcquireCfgsPlantAsync(new Range(10, ushort.MaxValue), session.VersionProtocol, 1);
            // The plants are expected in the site's order: the two WECs first, then the battery.
            Assert.Equal(new[] { "WEC 1", "WEC 2", "Battery 1" }, plants.Select(plant => plant.Alias));
            await session.KeepAliveAsync();

            // A wrong password already fails inside ConnectAsync, at StartSession, as a
            // ServiceException carrying both the error code and its text.
            var exception = await Assert.ThrowsAsync<ServiceException>(() => this.ConnectAsync("service", "wrong"));
            Assert.Equal((ErrorCode.NoAccess, "No access"), (exception.ErrorCode, exception.Message));
        }

        [Fact]
        public async Task TimeChangeConfigurationOfTheSiteClocksYear()
        {
            // Shifts the site's clock so that it reads noon on 1 July 2026 whatever the machine's
            // date is; mid-summer makes Summertime the current status.
            this.server.Site.OffsetClock = new DateTime(2026, 7, 1, 12, 0, 0) - DateTime.Now;
            var session = await this.ConnectAsync("customer", "guest");

            var cfgTimeChange = await session.AcquireCfgTimeChangeAsync();

            Assert.Equal((TimeSyncMode.Scada, AutoSwitchingMode.Active, CurrentTimeStatus.Summertime), (cfgTimeChange.TimeSyncMode, cfgTimeChange.AutoSwitchingMode, cfgTimeChange.CurrentTimeStatus));
            // 29 March and 25 October 2026 are the last Sundays of those months; the switches are
            // expected at 2 and at 3 o'clock.
            Assert.Equal((2026, 3, 29, 2), (cfgTimeChange.TimeChangeSummerTime.Year, cfgTimeChange.TimeChangeSummerTime.Month, cfgTimeChange.TimeChangeSummerTime.Day, cfgTimeChange.TimeChangeSummerTime.Hour));
            Assert.Equal((2026, 10, 25, 3), (cfgTimeChange.TimeChangeWinterTime.Year, cfgTimeChange.TimeChangeWinterTime.Month, cfgTimeChange.TimeChangeWinterTime.Day, cfgTimeChange.TimeChangeWinterTime.Hour));
        }

        [Fact]
        public async Task ParameterIsReadWrittenAndReadBack()
        {
            var session = await this.ConnectAsync("service", "secret");

            var versions = await session.AcquireVersionsPlantParameterAsync();
            // Assert.Single fails unless the site offers parameters for exactly one control type.
            var controlType = Assert.Single(versions.Keys);
            Assert.Equal(new Version(3, 2), versions[controlType]);
            var cfgs = await session.AcquireCfgsParameterAsync(new Range(10, 16), controlType);
            Assert.Equal(new[] { "Pmax", "Vcut" }, cfgs.Select(cfg => cfg.NameShort));
            // Parameter 10 of plant 1 starts at 2000, so the read-back of 1500 below proves that
            // the write changed it.
            Assert.Equal(new[] { 2000.0 }, await session.AcquireValuesParameterAsync(new byte[] { 1 }, 10));

            await session.UpdateValueParameterAsync(1, 10, 1500);

            Assert.Equal(new[] { 1500.0 }, await session.AcquireValuesParameterAsync(new byte[] { 1 }, 10));
        }

        [Fact]
        public async Task LiveValuesOfWecAndBatteryStation()
        {
            var session = await this.ConnectAsync("customer", "guest");

            // The WEC's values come back as named signals, the battery station's as typed
            // properties.
            var measurementWec = await session.LegacyAcquireMeasurementsRtWecAsync(1);
            var measurementCSBCSa = await session.AcquireMeasurementsCSBCSaAsync(3);

            Assert.Equal(1234.5, measurementWec.Signals.Single(signal => signal.Name == "PowerActive").Value);
            Assert.Equal(500, measurementCSBCSa.PowerActive);
            Assert.Equal(81.5, measurementCSBCSa.Soc);
            Assert.Equal(50f, measurementCSBCSa.Frequency);
        }

        [Fact]
        public async Task AggregateOfTheWecsForTheMap()
        {
            var session = await this.ConnectAsync("customer", "guest");

            var aggregation = await session.AcquireAggregationWecAsync();

            // The sum of the two WECs' active power is 1234.5 + 987.6 = 2222.1, against a maximum
            // of 4000 for the 2 WECs.
            Assert.Equal((1234.5 + 987.6, 4000.0, 2), (aggregation.PowerActiveSum, aggregation.PowerActiveMax, aggregation.CntWecs));
            // Compared to 9 decimal places, since an average of doubles need not equal 8.95
            // exactly.
            Assert.Equal(8.95, aggregation.SpeedWindAverage, 9);
            Assert.Equal(50.0, aggregation.Availability);
        }

        [Fact]
        public async Task EventsScadaEventsAndControlLogWithItsDescription()
        {
            var session = await this.ConnectAsync("service", "secret");
            var range = new Range(10, 2);
            var events = new System.Collections.Generic.List<Event>();

            var eventRt = Assert.Single(await session.AcquireEventsRtAsync(new byte[] { 2 }));
            // Each pass reads the next block until the range reports none left; the five events
            // expected below, StatusAdditional 0 to 4, are gathered over these requests.
            while (range.HasMoreBlocks())
            {
                events.AddRange(await session.AcquireEventsAsync(range, 1));
            }

            var eventsScada = await session.AcquireEventsScadaAsync(new Range());
            // Writing 1700 to parameter 10 of plant 2 creates the control-log entry read next,
            // with the user's name and plant 2 as its source.
            await session.UpdateValueParameterAsync(2, 10, 1700);
            var controlLog = await session.ReadControlLogAsync(new Range());
            var descriptions = await session.AcquireControlLogDescriptions(new Range(10, ushort.MaxValue), session.Server.OperatingSystem, session.VersionProtocol);

            Assert.Equal((ushort)8, eventRt.StatusMain);
            Assert.Equal(new ushort?[] { 0, 1, 2, 3, 4 }, events.Select(item => item.StatusAdditional));
            Assert.Equal(new DateTime(2026, 11, 1, 4, 0, 0), events.Last().DateTime);
            Assert.Equal(new uint[] { 1, 2 }, eventsScada.Select(item => item.Index));
            var item = Assert.Single(controlLog);
            Assert.Equal(("service", 1700.0, (byte?)2), (item.UserName, item.SetPoint, item.IdPlantSource));
            // The descriptions are matched by both id and control type; exactly one must fit the
            // entry's setpoint.
            Assert.Equal(("Pmax", "kW"), descriptions.Where(description => description.Id == item.IdSetpoint && description.ControlType == item.ControlTypeSetpoint).Select(description => (description.Name, description.Unit)).Single());
            Assert.Equal(this.server.Site.ControlLog[0].DateTime.Value.Date, item.DateTime.Value.Date);
        }

        [Fact]
        public async Task MessagesAndEventControlConfigurationsAreReadOnePerBlock()
        {
            var session = await this.ConnectAsync("service", "secret");

            // As LocationScada asks: one entry per block, as the replies hold.
            var messages = await Util.Reader.ReadBlocksAsync(session.AcquireMessagesAsync, 1);
            var cfgs = await Util.Reader.ReadBlocksAsync(session.AcquireCfgsDeviceEventCtrlAsync, 1);

            // Messages are expected in the site's order; the second one belongs to device 1, with
            // its event at 9:30 on 2 November 2026.
            Assert.Equal(new[] { "WEC 2 fault", "WEC 1 running" }, messages.Select(item => item.Text));
            Assert.Equal((new DateTime(2026, 11, 2, 9, 30, 0), (byte)1), (messages[1].Event.DateTime.Value, messages[1].IdDevice));
            Assert.Equal(new byte[] { 1, 2 }, cfgs.Select(item => item.IdDeviceSensor));
            // The second configuration stops WEC 1, ends at 22:30 and holds 20 values.
            Assert.Equal(("Stop WEC 1", new System.TimeSpan(22, 30, 0), 20), (cfgs[1].MessageActuator, cfgs[1].TimeSpanEnd, cfgs[1].Values.Count));
        }

        [Fact]
        public async Task AvailabilitiesAndAggregationsOverSeveralBlocks()
        {
            var session = await this.ConnectAsync("service", "secret");
            var rangeAvailabilities = new Range(10, 3);
            var rangeAggregations = new Range(10, 4);
            var availabilities = new System.Collections.Generic.List<Availability>();
            var aggregations = new System.Collections.Generic.List<Aggregation>();

            // Reads block after block until the range has none left; four availabilities are
            // expected over all the blocks.
            while (rangeAvailabilities.HasMoreBlocks())
            {
                // In the order of plGroup's call: range, device (0: all), interval, group, date.
                availabilities.AddRange(await session.AcquireAvailabilitiesAsync(rangeAvailabilities, 0, Interval.Day, (byte)PlantGroup.Wec, new DateTime(2026, 11, 2)));
            }

            while (rangeAggregations.HasMoreBlocks())
            {
                // Ten-minute aggregations of devices 1 and 2 for WECSTD, read in blocks like the
                // availabilities; six are expected.
                aggregations.AddRange(await session.AcquireAggregationsHistAsync(rangeAggregations, 0, Intervals.TenMinutes, new uint[] { 1, 2 }, "WECSTD", new DateTime(2026, 11, 1)));
            }

            Assert.Equal(4, availabilities.Count);
            Assert.Equal((new DateTime(2026, 11, 3), (byte)2, 80002u), (availabilities[3].DateTime.Value, availabilities[3].IdDevice, availabilities[3].SecondsTTime[0]));
            Assert.Equal(6, aggregations.Count);
            Assert.Equal((byte?)2, aggregations[5].IdDevice);
            // The last aggregation, of device 2, holds 202 and 7, the same values the data-log
            // test reads as current.
            Assert.Equal(new object[] { 202.0, 7.0 }, aggregations[5].Signals.Select(signal => signal.Value));
        }

        [Fact]
        public async Task DataLogRowIsReadThroughTheShippedKeysAndDefinition()
        {
            // The program's folder, with the definitions as dataApp reads them at start.
            var dir = Path.Combine(System.AppContext.BaseDirectory, "../../../../../MELTELIO.SCADA.Client/bin", new DirectoryInfo(System.AppContext.BaseDirectory).Parent.Name, "net10.0-windows");
            // Keys map each signal name to its number; the definition is read with Newtonsoft.Json
            // into the program's own CfgDataLog type.
            var keys = System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.Dictionary<string, uint>>(System.IO.File.ReadAllText(Path.Combine(dir, "datakeys.json")));
            var cfgDataLog = Newtonsoft.Json.JsonConvert.DeserializeObject<Client.Remote3.Data.CfgDataLog>(System.IO.File.ReadAllText(Path.Combine(dir, "dataloggerdefinition.json")));
            var session = await this.ConnectAsync("customer", "guest");

            // As the WEC group's current data asks (cfgScada, which GetCfgReport checks the names against, loads only with WPF): WECSTD's names of the interval, by their keys.
            var names = cfgDataLog.DataLogConstraints["WECSTD"].DatPairNames[Interval.Minutes10];
            // Each name is turned into its key before the request; a name missing from
            // datakeys.json throws KeyNotFoundException and fails the test.
            var rows = await session.AcquireAggregationsCurrentAsync(new byte[] { 1, 2 }, Util.LegacyMapping.Intervals[Interval.Minutes10], names.Select(name => keys[name]).ToArray(), "WECSTD");

            Assert.Equal(Client.Remote3.PlantGroup.Wec, cfgDataLog.DataLogConstraints["WECSTD"].PlantGroup);
            // The last row is expected to hold 202 and 7, the values of device 2's last historical
            // aggregation.
            Assert.Equal(new object[] { 202.0, 7.0 }, rows.Last().Signals.Select(signal => signal.Value));
        }

        [Fact]
        public async Task FileIsUploadedInBlocks()
        {
            var session = await this.ConnectAsync("service", "secret");
            // Ten bytes, 1 to 10; at 4 bytes per block they go up in blocks of 4, 4 and 2.
            var content = Enumerable.Range(1, 10).Select(i => (byte)i).ToArray();
            var path = Path.GetTempFileName();
            System.IO.File.WriteAllBytes(path, content);

            // As the upload tab sends the chosen file (LocationScada's upload command), in blocks of 4 bytes.
            await session.UpdloadFileAsync(path, "\\data\\", 4);

            // The site stores the file under "/data/" plus its name: the backslashes of the target
            // folder are expected as slashes.
            Assert.Equal(content, this.server.Site.Files["/data/" + Path.GetFileName(path)]);
            System.IO.File.Delete(path);
        }

        [Fact]
        public async Task FileIsDownloadedInBlocksAndAMissingOneGivesItsErrorCode()
        {
            var session = await this.ConnectAsync("service", "secret");
            var content = Enumerable.Range(1, 10).Select(i => (byte)(i * 3)).ToArray();
            // Placed in the site's files under the folder and name that the download below asks
            // for.
            this.server.Site.Files["SCADADATPATH/WECSTD/wec.ini"] = content;
            var path = Path.GetTempFileName();

            // A file of the FileDownload tab's Files list, run as LocationScada.DownloadAsync runs it.
            var proc = new Client.Protocol.FileTransferProc("REMOTE_COM_INI") { ProcessInstName = "REMOTE_COM_INI" };
            // With 4 bytes per block, the 10 bytes of the file come down in three blocks.
            proc.SetFileTransfer(new Client.Protocol.FileTransfer { IsDownload = true, UseDBase4 = false, File = Constant.IdDownloadFile, DirName = "SCADADATPATH/WECSTD", FileName = "wec.ini", ReqByteCntPerBlock = 4 });
            // The process request runs first and fills the transfer's Path and FileByteCnt, which
            // the assertions below check.
            await session.RequestAsync(proc);
            using (var stream = new FileStream(path, FileMode.Create))
            {
                // The stream is attached only now, for the file's data; the using block closes it
                // before ReadAllBytes reads the file back.
                proc.FileTransfer.FStream = stream;
                var file = new Client.Protocol.FileTransferFile();
                file.SetFileTransfer(proc.FileTransfer);
                await session.RequestAsync(file);
            }

            var missing = new Client.Protocol.FileTransferProc("REMOTE_COM_INI") { ProcessInstName = "REMOTE_COM_INI" };
            missing.SetFileTransfer(new Client.Protocol.FileTransfer { IsDownload = true, UseDBase4 = false, File = Constant.IdDownloadFile, DirName = "SCADADATPATH", FileName = "none.ini" });
            // The missing file throws nothing: its error comes back in ProcessErrCode, checked
            // below.
            await session.RequestAsync(missing);

            Assert.Equal(("SCADADATPATH/WECSTD/wec.ini", (uint?)10), (proc.FileTransfer.Path, proc.FileTransfer.FileByteCnt));
            Assert.Equal(content, System.IO.File.ReadAllBytes(path));
            Assert.Equal(Client.Protocol.Com.processErrCode.PROCERR_FILE_NOT_AVAILABLE, missing.ProcessErrCode);
            System.IO.File.Delete(path);
        }

        [Fact]
        public async Task SshServiceSessionGivesThePasswordOfTheSessionStarted()
        {
            var session = await this.ConnectAsync("service", "secret");

            // As the terminal location's service session (LocationTerminal.StartServiceSsh) asks for it: 15 minutes, no tunnel.
            var password = await session.StartSsh(session.VersionProtocol, 900, false);

            // The site records exactly one SSH session, and the returned password must be that
            // session's, with the tunnel off as asked.
            var sessionSsh = Assert.Single(this.server.Site.SessionsSsh);
            Assert.Equal((sessionSsh.Password, false), (password, sessionSsh.IsTunnel));
            // 900 seconds are 15 minutes; the lower bound of 14 leaves room for the time between
            // the start and this check.
            Assert.InRange(sessionSsh.End - this.server.Site.Now, System.TimeSpan.FromMinutes(14), System.TimeSpan.FromMinutes(15));
        }

        [Fact]
        public async Task ScheduledSetpointAndPowerMgmtTimeSlotAreCreatedAndReadBackAndTheSlotDeleted()
        {
            var session = await this.ConnectAsync("service", "secret");
            // Only the relative active power is set, so Voltage is expected to read back null.
            var setpoint = new ScheduleSetpoint { IdPlant = 1, PowerActiveRel = 60, DateTime = new DateTime(2026, 12, 24, 18, 0, 0) };
            // Monday from 22:00 to 06:30, a slot that runs across midnight.
            var timeSlot = new PowerMgmtTimeSlot { IdGroup = 1, Idx = 0, TimeStart = new Time { Hour = 22, Minute = 0 }, TimeEnd = new Time { Hour = 6, Minute = 30 }, Weekday = Weekday.Monday, SetpointPowerActive = 500 };

            Assert.Empty(await session.AcquireScheduleSetpointsAsync(1));
            Assert.Empty(await session.GetRemoteComPowerMgmtTimeSlotsAsync(new byte[] { 1 }));
            await session.CreateScheduleSetpointsAsync(setpoint);
            await session.CreatePowerMgmtTimeSlotsAsync(timeSlot);

            var scheduled = Assert.Single(await session.AcquireScheduleSetpointsAsync(1));
            // The user name is not set on the created setpoint; the read-back carries the
            // logged-in user, "service".
            Assert.Equal((setpoint.DateTime, (double?)60, (double?)null, "service"), (scheduled.DateTime, scheduled.PowerActiveRel, scheduled.Voltage, scheduled.UserName));
            var slot = Assert.Single(await session.GetRemoteComPowerMgmtTimeSlotsAsync(new byte[] { 1 }));
            Assert.Equal((Weekday.Monday, (ushort)500, "service", (byte?)22, (byte?)30), (slot.Weekday, slot.SetpointPowerActive, slot.UserName, slot.TimeStart.Hour, slot.TimeEnd.Minute));

            // The power management tab deletes the slot as read (its index).
            await session.DeletePowerMgmtTimeSlotsAsync(slot);
            Assert.Empty(await session.GetRemoteComPowerMgmtTimeSlotsAsync(new byte[] { 1 }));
        }

        [Fact]
        public async Task WecControlScheduleIsReadWithItsCodeAndControllerSetpointIsSetForItsPlant()
        {
            var session = await this.ConnectAsync("service", "secret");

            var item = Assert.Single(await session.GetScheduleWecCtrlAsync(new Range(), 1));
            // The site's one scheduled action: a stop at 18:00 on 24 December 2026, set by
            // "service".
            Assert.Equal((new DateTime(2026, 12, 24, 18, 0, 0), CtrlValue.Stop, (StopExtern?)StopExtern.Stop, "service"), (item.DateTime, item.CtrlAction.CtrlValue, item.CtrlAction.StopExtern, item.NameUser));

            // The setpoints' reply names no plant: the program pairs them with the controllers' configurations.
            var setpoints = (await session.AcquireSetpointsSetCtrlDeviceAsync()).ToList();
            var setpoint = new Client.Remote3.ViewModel.SetpointSetCtrlDevice(setpoints[0], new Client.Protocol.ConfigSetCtrlDevice { IdPlant = 3 }).SetpointSetCtrlDeviceVal;
            setpoint.SetpointCurrentPowerAct = 750;
            await session.CreateSetpointSetCtrlDeviceAsync(setpoint);

            // The first setpoint read back must carry the 750 just written.
            Assert.Equal(750, (await session.AcquireSetpointsSetCtrlDeviceAsync()).First().SetpointCurrentPowerAct);
        }

        [Fact]
        public async Task CfgsTabOfAWecTypeReadsTheItemNamesThenEachPlantsItems()
        {
            var session = await this.ConnectAsync("service", "secret");
            // 42 is the id the site reports; the plant group and type below hang off this
            // location.
            var location = new Client.Remote3.LocationScada(42, null);
            var type = new Client.Remote3.plType(new Client.Remote3.plGroup(location, (int)PlantGroup.Wec), (int)ControlType.CS82);
            // Plant 2 of type CS82 is registered first, since the items read below are expected in
            // its Config.
            location.DictPlants[2] = new Client.Remote3.plant(type, 2, new CfgPlant { Code = ControlType.CS82 });

            // As the tab shown starts them (contPlType.CfgsIsVisibleChanged; the names' Ready enqueues the plants' read).
            await session.RequestAsync(type.objPlantCfgDesc);
            // The names come first, then each plant's items, in the order the tab starts them.
            await session.RequestAsync(type.PlantCfgActOnl);

            // The names are expected exactly as the site holds them, including the dots.
            Assert.Equal(new[] { "Pmax.", "MPU Cfg. 1" }, type.CfgNames);
            Assert.Equal(new[] { (new DateTime(2026, 10, 1), 2000.0), (new DateTime(2026, 9, 15), 10.0) }, location.DictPlants[2].Config.CfgIts.Select(item => (item.DateTime.Value, item.Value)));
        }

        [Fact]
        public async Task NavigationLightsAndTheirControl()
        {
            var session = await this.ConnectAsync("customer", "guest");

            var lights = (await session.AcquireNavigationLights(new Range())).ToList();
            var ctrl = await session.AcquireNavigationLightCtrl();

            Assert.Equal(new byte[] { 1, 2 }, lights.Select(light => light.IdDevice));
            // Light 2 reports a visibility of 3900, its controller an average of 4200.
            Assert.Equal((3900.0, 4200.0), (lights[1].VisibilityValue, lights[1].NavLightCtrl.VisibilityAvg));
            Assert.Equal(37.5, ctrl.IlluminationAvg);
        }

        [Fact]
        public async Task ErrorByteGivesServiceExceptionAndDroppedConnectionIOException()
        {
            var session = await this.ConnectAsync("service", "secret");

            // Parameter 11 of plant 1 is refused to the service user, while parameter 10 of the
            // same plant is writable.
            var exception = await Assert.ThrowsAsync<ServiceException>(() => session.UpdateValueParameterAsync(1, 11, 300));
            Assert.Equal(ErrorCode.NoAuthorization, exception.ErrorCode);
            // Rtu is not among the site's control types, so the server answers CtrlTypeInvalid;
            // plant 9 does not exist, so PlantIdInvalid.
            exception = await Assert.ThrowsAsync<ServiceException>(() => session.AcquireCfgsParameterAsync(new Range(10, 16), ControlType.Rtu));
            Assert.Equal(ErrorCode.CtrlTypeInvalid, exception.ErrorCode);
            exception = await Assert.ThrowsAsync<ServiceException>(() => session.AcquireMeasurementsFcuE3RtAsync(new byte[] { 9 }));
            Assert.Equal(ErrorCode.PlantIdInvalid, exception.ErrorCode);

            // After the server drops its connections, the next request must fail with IOException
            // or a subtype, which ThrowsAnyAsync accepts; a ServiceException would fail the test.
            this.server.DropConnections();
            await Assert.ThrowsAnyAsync<IOException>(() => session.KeepAliveAsync());
        }

        /// <summary>
        /// Session start in the program's order: key table, acceptance, login, server, protocol
        /// version, client description, process ids (plus REMOTE_COM_INI).
        /// </summary>
        private async Task<Session> ConnectAsync(string userName, string password)
        {
            // Connects at once to the test's server; every later step runs over this one
            // connection.
            var session = new Session(this.server.Port);
            // StartSession returns the level the login grants; a refused login throws here, before
            // any other step.
            session.UserLevel = await session.StartSession(new NetworkCredential(userName, password));
            session.Server = await session.AcquireServerAsync();
            // Kept on the session, since later calls pass session.VersionProtocol and
            // session.Server on.
            session.VersionProtocol = await session.AcquireVersionProtocolAsync();
            // Describes the client as Remote3, version 3.0.0.0.
            await session.ProvideClientDescriptionAsync(new ClientDescription(IdClient.Remote3, new Version(3, 0, 0, 0)));
            session.IdsProcess = await session.AcquireIdsProcessAsync();
            // RequestAsync looks up ProcessAddr by class and instance name; the file-transfer
            // objects use "REMOTE_COM_INI" for both, so this entry with id 0 lets that lookup
            // succeed.
            session.IdsProcess["REMOTE_COM_INI"] = new System.Collections.Generic.Dictionary<string, byte> { ["REMOTE_COM_INI"] = 0 };
            return session;
        }

        /// <summary>
        /// Session on a plain loopback connection with the start key table, as 001's Communication sets it up.
        /// </summary>
        private class Session : CommunicationSuper
        {
            /// <summary>
            /// The base takes fixed arguments; the connection and the key table are set up right
            /// after it.
            /// </summary>
            public Session(int port) : base(0, null, new Configuration())
            {
                var client = new TcpClient();
                client.Connect(IPAddress.Loopback, port);
                // Plain TCP: frames go over the raw network stream without any wrapping stream.
                this.stream = client.GetStream();
                // Set before the first request, so the session encrypts with the same table the
                // server was started with.
                frame.Cryptography.SetKeyTable(KeyTableStart);
            }

            /// <summary>
            /// Null until ConnectAsync stores the level that the login returned.
            /// </summary>
            public UserLevel? UserLevel { get; set; }

            /// <summary>
            /// Runs a legacy request as 001's Communication.RequestComAsync does (which ends its run through WPF's CommandManager).
            /// </summary>
            public async Task RequestAsync(Client.Protocol.Com com)
            {
                // Marks the object pending, so the loop below runs at least once.
                com.StateCom = Client.Protocol.Com.State.bReqPending;
                // Only objects with a process class need a process address; the others are sent
                // without one.
                if (com.ProcessClassName != null)
                {
                    com.ProcessAddr = GetIdProcess(this.IdsProcess, com.ProcessClassName, com.ProcessInstName);
                }

                // Each pass is one round; as long as the responses leave the object pending, a
                // further round is built, as for the next block of a file.
                while (com.StateCom == Client.Protocol.Com.State.bReqPending)
                {
                    var requests = new System.Collections.Generic.List<System.Collections.Generic.List<byte>>();
                    // GetReq is called until it returns null, so all requests of a round go out in
                    // one batch.
                    for (var request = com.GetReq(); request != null; request = com.GetReq())
                    {
                        // Encrypted in place before being queued; the list sent is the same one.
                        frame.Cryptography.EncReq(request);
                        requests.Add(request);
                    }

                    // With nothing to send, the object is set active, which ends the loop after
                    // this pass.
                    if (requests.Count == 0)
                    {
                        com.Reset(Client.Protocol.Com.State.bActive);
                    }

                    // The responses are handed back in the order received.
                    foreach (var data in await this.AcquireResponsesAsync(requests, false, false, true))
                    {
                        // Each response is copied into a new list before it goes to SetResponse.
                        com.SetResponse(new System.Collections.Generic.List<byte>(data));
                    }
                }

                // Called once, after the object has left the pending state, so its ready handlers
                // run only after the last response.
                com.OnReady();
            }
        }
    }
}
