// Stand-in of a SCADA server (not the product's server): the in-memory state of one small site
// that its replies are read from and its set requests change.
using System;
using System.Collections.Generic;
using System.Linq;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.RemoteCom.Service;

namespace StandIn.Scada
{
    /// <summary>
    /// A site of two wind turbines and one battery station.
    /// </summary>
    public partial class Site
    {
        public uint Id { get; set; } = 42;

        public string Name { get; set; } = "Stand-in site";

        public string UniversallyUniqueIdentifier { get; set; } = Guid.NewGuid().ToString();

        /// <summary>
        /// Users: name → password and highest user level.
        /// </summary>
        public Dictionary<string, (string Password, UserLevel Level)> Users { get; } = new Dictionary<string, (string, UserLevel)>
        {
            ["service"] = ("secret", UserLevel.Service1),
            ["customer"] = ("guest", UserLevel.Customer1),
            ["developer"] = ("devel", UserLevel.Developer)
        };

        /// <summary>
        /// Process class, instance and id; REMOTE_COM_INI is 0.
        /// </summary>
        public List<(string Class, string Instance, byte Id)> Processes { get; } = new List<(string, string, byte)>
        {
            ("REMOTE_COM_INI", "REMOTE_COM_INI", 0), ("REMOTE_COM", "REMOTE_COM", 1), ("PLANTPAR", "PLANTPAR", 2),
            ("PLANTCFG", "PLANTCFG", 3), ("IFACEL", "IFACEL", 4), ("PLANTEVENT", "PLANTEVENT", 5), ("FAULTMSG", "FAULTMSG", 6),
            ("SCADA", "SCADA", 7), ("AVAIL", "AVAIL", 8), ("DATLOG", "WECSTD", 9), ("CONSUME", "CONSUME", 10),
            ("PROGMAN", "PROGMAN", 11), ("LOAD", "LOAD", 12), ("CTRPARA", "CTRPARA", 13), ("HAZARD", "HAZARD", 14),
            ("PEVECTR", "PEVECTR", 18),
            ("PLANTCTR", "PLANTCTR", 17),
            ("BUSKOM", "BUSKOM", 19),
            ("RESET", "RESET", 20),
            ("REMOTECTR", "REMOTECTR", 21),
            ("PSTCAL", "PSTCAL", 22),
            ("PLANTVERS", "PLANTVERS", 23),
            ("SPUPDATE", "SPUPDATE", 24),
            ("TRIGLOG", "TRIGLOG", 25),
            ("USV", "USV", 26),
            ("GPS", "GPS", 27),
            ("BNK", "BNK", 28),
            ("BATPROT", "BATPROT", 29),
            ("OPC", "OPC", 30),
            ("IEC61400", "IEC61400", 31),
            ("RTU", "RTU", 32),
            ("RTU", "RTUCTRL1", 34),
            ("FARMCTR", "FARMCTR1", 33)
        };

        /// <summary>
        /// Offset of the site clock to the clock of this machine.
        /// </summary>
        public TimeSpan OffsetClock { get; set; }

        public DateTime Now => DateTime.Now + this.OffsetClock;

        /// <summary>
        /// The site keeps its own clock and switches between summer and winter time itself.
        /// </summary>
        public TimeSyncMode TimeSyncMode { get; set; } = TimeSyncMode.Scada;

        public AutoSwitchingMode AutoSwitchingMode { get; set; } = AutoSwitchingMode.Active;

        public List<CfgPlant> Plants { get; } = new List<CfgPlant>
        {
            new CfgPlant { Id = 1, Address = 1, Code = ControlType.CS82, BusSystem = 1, SerialNumber = 820001, Alias = "WEC 1", PowerActiveNominal = 2000, DiameterRotor = 82, IpAddress = "127.0.0.1" },
            new CfgPlant { Id = 2, Address = 2, Code = ControlType.CS82, BusSystem = 1, SerialNumber = 820002, Alias = "WEC 2", PowerActiveNominal = 2000, DiameterRotor = 82, IpAddress = "127.0.0.1" },
            new CfgPlant { Id = 3, Address = 3, Code = ControlType.CS_BCSa, BusSystem = 2, SerialNumber = 300001, Alias = "Battery 1", PowerActiveNominal = 1000, IpAddress = "127.0.0.1" }
        };

        /// <summary>
        /// Names of the configuration items of each control type (NDJ1: the MPU configuration word).
        /// </summary>
        public Dictionary<ControlType, List<string>> CfgItemNames { get; } = new Dictionary<ControlType, List<string>> { [ControlType.CS82] = new List<string> { "Pmax.", "NDJ1" } };

        /// <summary>
        /// Configuration items of each WEC: date of the last change, count of failed update
        /// requests, date and value of each item in the order of its type's names.
        /// </summary>
        public Dictionary<byte, (DateTime DateTimeChange, byte ErrorCntUpdateReq, List<(DateTime DateTime, double Value)> Items)> CfgItems { get; } = new byte[] { 1, 2 }.ToDictionary(idDevice => idDevice, idDevice =>
            (new DateTime(2026, 10, 1), (byte)0, new List<(DateTime, double)> { (new DateTime(2026, 10, 1), 2000.0), (new DateTime(2026, 9, 15), 5.0 * idDevice) }));

        /// <summary>
        /// Parameter sets by control type (0 to 7, as the servers tell them in a bit mask): version and configurations.
        /// </summary>
        public Dictionary<byte, (Version Version, List<CfgParameter> Cfgs)> ParameterSets { get; } = new Dictionary<byte, (Version, List<CfgParameter>)>
        {
            [1] = (new Version(3, 2), new List<CfgParameter>
            {
                new CfgParameter { Key = 10, DataType = 4, IsWrite = true, UserLevelRead = UserLevel.Customer3, UserLevelWrite = UserLevel.Service2, Scale = 1, NameShort = "Pmax", Description = "Active power limit", Unit = "kW" },
                new CfgParameter { Key = 11, DataType = 4, IsWrite = false, UserLevelRead = UserLevel.Customer3, UserLevelWrite = UserLevel.Service2, Scale = 0.1, NameShort = "Vcut", Description = "Cut-out wind speed", Unit = "m/s" }
            })
        };

        /// <summary>
        /// Parameter set of each plant.
        /// </summary>
        public Dictionary<byte, byte> ParameterSetOfPlant { get; } = new Dictionary<byte, byte> { [1] = 1, [2] = 1 };

        public Dictionary<(byte IdPlant, ushort Key), double> ParameterValues { get; } = new Dictionary<(byte, ushort), double>
        {
            [(1, 10)] = 2000, [(1, 11)] = 250, [(2, 10)] = 1800, [(2, 11)] = 250
        };

        /// <summary>
        /// Real-time measurements of the WECs by signal name.
        /// </summary>
        public Dictionary<byte, Dictionary<string, double>> MeasurementsWec { get; } = new Dictionary<byte, Dictionary<string, double>>
        {
            [1] = new Dictionary<string, double> { ["PowerActive"] = 1234.5, ["WindSpeed"] = 9.8, ["RotorSpeed"] = 14.2 },
            [2] = new Dictionary<string, double> { ["PowerActive"] = 987.6, ["WindSpeed"] = 8.1, ["RotorSpeed"] = 12.9 }
        };

        /// <summary>
        /// Real-time measurements of the battery stations: the 35 Doubles of their reply.
        /// </summary>
        public Dictionary<byte, double[]> MeasurementsCSBCSa { get; } = new Dictionary<byte, double[]>
        {
            [3] = Enumerable.Range(0, 35).Select(i => i switch { 0 => 500.0, 1 => -20.0, 16 => 81.5, 34 => 50.0, _ => i }).ToArray()
        };

        /// <summary>
        /// Current status of each plant.
        /// </summary>
        public Dictionary<byte, Event> EventsRt { get; } = new Dictionary<byte, Event>
        {
            [1] = new Event { StatusMain = 2, StatusAdditional = 0, InfoMain = 0, InfoAdditional = 0, IsService = false, IdUser = 0 },
            [2] = new Event { StatusMain = 8, StatusAdditional = 1, InfoMain = 0, InfoAdditional = 0, IsErrorMsg = true, IsService = false, IdUser = 0 }
        };

        /// <summary>
        /// Status history of each plant.
        /// </summary>
        public Dictionary<byte, List<Event>> Events { get; } = new Dictionary<byte, List<Event>>
        {
            [1] = Enumerable.Range(0, 5).Select(i => new Event { DateTime = new DateTime(2026, 11, 1).AddHours(i), IdUser = 0, StatusMain = (ushort)(i % 2 == 0 ? 2 : 8), StatusAdditional = (ushort)i, IsErrorMsg = i % 2 == 1, IsTrigLogEvent = i == 3, MeasurementValue = i * 1.5 }).ToList()
        };

        public List<EventScada> EventsScada { get; } = new List<EventScada>
        {
            new EventScada { Index = 1, DateTime = new DateTime(2026, 11, 2, 8, 0, 0), StatusMain = 100, StatusAdditional = 1, IsErrorMsg = true, IsActive = true },
            new EventScada { Index = 2, DateTime = new DateTime(2026, 11, 2, 9, 30, 0), StatusMain = 101, StatusAdditional = 0, IsWarnMsg = true }
        };

        /// <summary>
        /// Messages of the plants' events.
        /// </summary>
        public List<Message> Messages { get; } = new List<Message>
        {
            new Message { Event = new Event { DateTime = new DateTime(2026, 11, 2, 8, 0, 0), StatusMain = 8, StatusAdditional = 1, IsErrorMsg = true }, IdDevice = 2, Text = "WEC 2 fault", IsTelephoneNumber1 = true, IsActive = true },
            new Message { Event = new Event { DateTime = new DateTime(2026, 11, 2, 9, 30, 0), StatusMain = 2, StatusAdditional = 0 }, IdDevice = 1, Text = "WEC 1 running" }
        };

        /// <summary>
        /// Event control: an event of the sensor plant within the period commands the actuator plant.
        /// </summary>
        public List<CfgDeviceEventCtrl> CfgsDeviceEventCtrl { get; } = new byte[] { 1, 2 }.Select(idDevice => new CfgDeviceEventCtrl
        {
            YearStart = 2026, MonthStart = 1, DayStart = 1, TimeSpanStart = new TimeSpan(6, 0, 0), YearEnd = 2026, MonthEnd = 12, DayEnd = 31, TimeSpanEnd = new TimeSpan(22, 30, 0),
            IdDeviceSensor = idDevice, EventSensor = new EventBase { StatusMain = 8, StatusAdditional = 1, IsErrorMsg = true, InfoMain = 0, InfoAdditional = 0, IsWarnMsg = false },
            CtrlTypeActuator = 1, IdDeviceActuator = (byte)(3 - idDevice), MessageActuator = $"Stop WEC {3 - idDevice}"
        }).ToList();

        public List<ControlLogItem> ControlLog { get; } = new List<ControlLogItem>();

        /// <summary>
        /// Version of the control log's definitions: its setpoints' descriptions (the parameters of
        /// the plants' parameter sets), the interfaces a setpoint is set through and the texts of
        /// setpoint values (none: the parameters are plain numbers).
        /// </summary>
        public Version VersionControlLogDefinitions { get; set; } = new Version(1, 0, 0, 0);

        public List<ControlLogInterface> ControlLogInterfaces { get; } = new List<ControlLogInterface> { new ControlLogInterface { ControlType = ControlType.CS82, Id = 1, Name = "Remote access" } };

        public List<ControlLogEnum> ControlLogEnums { get; } = new List<ControlLogEnum>();

        /// <summary>
        /// The notification of the site and whether it is shown at connect.
        /// </summary>
        public Notification Notification { get; set; } = new Notification
        {
            DateTimeCreated = new DateTime(2026, 11, 1), DateTimeStart = new DateTime(2026, 11, 1), DateTimeEnd = new DateTime(2026, 12, 31), UserLevelShow = UserLevel.Customer3,
            NotificationType = NotificationType.Information, AuthorUserName = "service", Message = "WEC 2 is serviced in December."
        };

        public bool IsShowNotification { get; set; }

        /// <summary>
        /// Transmission of the messages to the 3 telephone numbers: level, days between automatic
        /// test messages, two modems with their connections.
        /// </summary>
        public List<MsgTxSetting> MsgTxSettings { get; } = Enumerable.Range(0, 3).Select(i => new MsgTxSetting { Id = (byte)i, Level = 1, AutomTestMsgDayInterval = 7, ModemId1 = 1, Connection1 = $"555-010{i}", ModemId2 = 2, Connection2 = string.Empty }).ToList();

        /// <summary>
        /// The device control authority classes that the site grants its users.
        /// </summary>
        public PlantDevCtrlAuthority CtrlAuthority { get; } = new PlantDevCtrlAuthority { IsClassLow = true, IsClassMedium = true };

        /// <summary>
        /// The site's TLS certificate: none is loaded, as the stand-in speaks without TLS.
        /// </summary>
        public TlsInfo TlsInfo { get; } = new TlsInfo();

        /// <summary>
        /// Availabilities per day: device, date and the seconds of the 6 time classes.
        /// </summary>
        public List<Availability> Availabilities { get; } = Enumerable.Range(0, 3).SelectMany(day => new byte[] { 1, 2 }.Select(idDevice =>
            new Availability { IdDevice = idDevice, DateTime = new DateTime(2026, 11, 1).AddDays(day), SecondsTTime = new List<uint> { 80000u + (uint)day, 86400, 0, 0, 0, 0 } })).ToList();

        /// <summary>
        /// Current availability of each plant: start of the count, the seconds of the 5 time classes
        /// (available, period, 3 excluded) since then and in the running year, month, day and hour.
        /// </summary>
        public Dictionary<byte, AvailabilityCurrent> AvailabilitiesCurrent { get; } = new byte[] { 1, 2, 3 }.ToDictionary(idDevice => idDevice, idDevice => new AvailabilityCurrent
        {
            DateTimeStart = new DateTime(2024, 1, 1), SecondsTTimeAbsolut = new List<uint> { 90_000_000, 94_000_000, 0, 0, 0 },
            SecondsTTimes = { [Intervals.Year] = new List<uint> { 29_000_000, 30_000_000, 0, 0, 0 }, [Intervals.Month] = new List<uint> { 1_000_000 - 50_000u * idDevice, 1_100_000, 100_000, 0, 0 },
                [Intervals.Day] = new List<uint> { 43_200, 43_200, 0, 0, 0 }, [Intervals.Hour] = new List<uint> { 3_600, 3_600, 0, 0, 0 } }
        });

        /// <summary>
        /// Ten-minute aggregations of the WECs (data logger WECSTD), values by signal id (1 and 2
        /// are the keys of the temperature points mr82A0 and mr82A1 in the program's datakeys.json).
        /// </summary>
        public List<Aggregation> Aggregations { get; } = Enumerable.Range(0, 3).SelectMany(i => new byte[] { 1, 2 }.Select(idDevice =>
            new Aggregation { IdDevice = idDevice, CntError = 0, CntSamples = 600, DateTime = new DateTime(2026, 11, 1).AddMinutes(10 * i), Signals = { new Signal { Name = "1", Value = 100.0 * idDevice + i }, new Signal { Name = "2", Value = 5.0 + i } } })).ToList();

        /// <summary>
        /// Files uploaded: path → content.
        /// </summary>
        public Dictionary<string, byte[]> Files { get; } = new Dictionary<string, byte[]>();

        /// <summary>
        /// SSH sessions started: password, end, tunnel or service session.
        /// </summary>
        public List<(string Password, DateTime End, bool IsTunnel)> SessionsSsh { get; } = new List<(string, DateTime, bool)>();

        /// <summary>
        /// Scheduled setpoints by plant.
        /// </summary>
        public Dictionary<byte, List<ScheduleSetpoint>> SchedulesSetpoint { get; } = new Dictionary<byte, List<ScheduleSetpoint>> { [1] = new List<ScheduleSetpoint>(), [2] = new List<ScheduleSetpoint>() };

        /// <summary>
        /// Control schedule of each WEC.
        /// </summary>
        public Dictionary<byte, List<ScheduleWecCtrlItem>> SchedulesWecCtrl { get; } = new Dictionary<byte, List<ScheduleWecCtrlItem>>
        {
            [1] = new List<ScheduleWecCtrlItem> { new ScheduleWecCtrlItem { DateTime = new DateTime(2026, 12, 24, 18, 0, 0), NameUser = "service", CtrlAction = { IdPlant = 1, CtrlValue = CtrlValue.Stop, StopExtern = StopExtern.Stop } } },
            [2] = new List<ScheduleWecCtrlItem>()
        };

        /// <summary>
        /// Setpoints of the 5 controllers of the site; IdPlant is the plant each one controls (0: none).
        /// </summary>
        public List<SetpointSetCtrlDevice> SetpointsCtrlDevice { get; } = Enumerable.Range(0, 5).Select(i => new SetpointSetCtrlDevice
        {
            IdPlant = (byte)(i == 0 ? 3 : 0), IsQuality = i == 0, SetpointCurrentPowerAct = 1000, SetpointLoadedPowerAct = 1000, NominalPowerAct = 1000, SetpointCurrentPowerReact = 0, SetpointLoadedPowerReact = 0,
            NominalPowerReact = 500, SetpointCurrentPowerReact_PowerAct = 1, SetpointLoadedPowerReact_PowerAct = 1, SetpointCurrentVoltage = 20000, SetpointLoadedVoltage = 20000, NominalVoltage = 20000,
            SetpointCurrentPowerActFreq = 100, SetpointLoadedPowerActFreq = 100, CurrentModePowerAct = 0, LoadedModePowerAct = 0, CurrentModePowerReact = 0, LoadedModePowerReact = 0
        }).ToList();

        /// <summary>
        /// Obstruction lights of the WECs and their control: masks of illumination and visibility, averages.
        /// </summary>
        public List<NavigationLight> NavigationLights { get; } = new List<NavigationLight>
        {
            new NavigationLight { IdDevice = 1, IsValueInit = true, IlluminationInst = 40, IlluminationQual = 1, VisibilityInst = 30, VisibilityQual = 1, VisibilitySampleCnt = 10, VisibilityValue = 4500 },
            new NavigationLight { IdDevice = 2, IsValueInit = true, IlluminationInst = 35, IlluminationQual = 1, VisibilityInst = 25, VisibilityQual = 1, VisibilitySampleCnt = 10, VisibilityValue = 3900 }
        };

        public NavigationLightCtrl NavigationLightCtrl { get; } = new NavigationLightCtrl { BitMaskNavLightCtrlIllum = 1, BitMaskNavLightCtrlVisibility = 1, IlluminationAvg = 37.5, VisibilityAvg = 4200 };

        /// <summary>
        /// Power management time slots by application group.
        /// </summary>
        public Dictionary<byte, List<PowerMgmtTimeSlot>> TimeSlots { get; } = new Dictionary<byte, List<PowerMgmtTimeSlot>> { [1] = new List<PowerMgmtTimeSlot>() };
    }
}
