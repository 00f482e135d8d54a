// Stand-in of a SCADA server (not the product's server): the site's bus systems, UPS, GPS, BNK
// log, battery protection, RTU control interface, device updates and bus values.
using System;
using System.Collections.Generic;
using System.Linq;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace StandIn.Scada
{
    public partial class Site
    {
        /// <summary>
        /// Bus systems in the order of their ids (from 1): the WECs' bus and the battery's.
        /// </summary>
        public List<BusSystem> BusSystems { get; } = new List<BusSystem>
        {
            new BusSystem { Address = 0x3F8, Interrupt = 4, BaudRate = 19200, UartType = 1, LastErrorCode = 0, LastErrorPlant = 0, ErrorCnt = 0, Port = 0, IpAddress = string.Empty },
            new BusSystem { Address = 0, Interrupt = 0, BaudRate = 0, UartType = 2, LastErrorCode = 0, LastErrorPlant = 3, ErrorCnt = 2, Port = 502, IpAddress = "127.0.0.1" }
        };

        public UpsVendor UpsVendor { get; } = new UpsVendor { Manufacturer = "Stand-in UPS", Model = "UPS 1000" };

        public UpsOperatingValue UpsOperatingValue { get; } = new UpsOperatingValue { GridVoltage = 230.1, OutputVoltage = 229.8, Frequency = 50.0, BatteryVoltage = 27.3 };

        /// <summary>
        /// The GPS receiver; its date is the site's clock.
        /// </summary>
        public Gps Gps { get; } = new Gps
        {
            TimeSpanDiffUtcLocalWinterTime = new TimeSpan(1, 0, 0), TimeChangeSummerTime = new TimeChange { Week = 5, DayOfWeek = 0, Month = 3, Hour = 2 },
            TimeChangeWinterTime = new TimeChange { Week = 5, DayOfWeek = 0, Month = 10, Hour = 3 },
            Satellites = new List<Satellite> { new Satellite { Id = 4, RelSnr = 42 }, new Satellite { Id = 9, RelSnr = 38 }, new Satellite { Id = 17, RelSnr = 31 } },
            GpsEvalModus = 1, GpsTimeSync = 1, IsUTCTime = false, GpsTimeModus = 1, Wgs84Pos = new Wgs84Pos { Latitude = 53.5, Longitude = 8.25 }, GpsStatus = 1, TimeDiff = 0
        };

        /// <summary>
        /// Entries of the BNK's log: date, status, error, text.
        /// </summary>
        public List<BnkState> BnkStates { get; } = new List<BnkState>
        {
            new BnkState { DateTime = new DateTime(2026, 11, 2, 3, 23, 53), Status = 1, Error = 0, Text = "Update started" },
            new BnkState { DateTime = new DateTime(2026, 11, 2, 3, 25, 20), Status = 2, Error = 0, Text = "Update successful" }
        };

        /// <summary>
        /// Battery protection of the WECs that have one: its configuration (the count of rows is
        /// the count of records) and its records.
        /// </summary>
        public Dictionary<byte, (CfgBatProt Cfg, List<CfgItemBatProt> Items)> BatProts { get; } = new Dictionary<byte, (CfgBatProt, List<CfgItemBatProt>)>
        {
            [1] = (new CfgBatProt { StatusCtrl = StatusCtrlBatProtection.None, DeadBand = 5, IsMinuteBase = true, Latitude = 53.5, Longitude = 8.25, TimeZone = 1 }, new List<CfgItemBatProt>
            {
                new CfgItemBatProt
                {
                    Index = 1, IdWecSensor = 1, SensorSource = SensorSourceBatProtection.WindSpeed, CompareOperator = CompareOperatorBatProtection.LessThan, DateTimeStart = new DateTime(2026, 4, 1),
                    DateTimeEnd = new DateTime(2026, 10, 31), TimeIndication = TimeIndication.Relative_Relative, IntervalRelTimeStart = 0.5, IntervalRelTimeEnd = 0.5, ValueCompare = 6, Hysteresis = 0.5,
                    CtrlMode = CtrlModeBatProtection.Stop90Degree, CtrlModeDefault = CtrlModeBatProtection.Start, IdUser = 1, Information = "Bats, summer nights", ControlGroup = 1,
                    TimeSunrise = new TimeSpan(5, 30, 0), TimeSunset = new TimeSpan(21, 10, 0), TimeCalcStart = new TimeSpan(20, 40, 0), TimeCalcEnd = new TimeSpan(6, 0, 0)
                },
                new CfgItemBatProt
                {
                    Index = 2, IdWecSensor = 1, SensorSource = SensorSourceBatProtection.TemperatureNacelle, CompareOperator = CompareOperatorBatProtection.GreaterThan,
                    TimeStart = new TimeSpan(22, 0, 0), TimeEnd = new TimeSpan(4, 0, 0), ValueCompare = 10, Hysteresis = 1, CtrlMode = CtrlModeBatProtection.Stop60Degree,
                    CtrlModeDefault = CtrlModeBatProtection.Start, IsTest = true, IdUser = 1, Information = "Test: warm nights", ControlGroup = 1
                }
            })
        };

        /// <summary>
        /// Parameters of the RTU control interface: 8 flags (actuator stop, NAP signal ok, use last
        /// setpoint, -, use last setpoint of active and of reactive power, actuator active, -), then
        /// 20 Doubles (sample rate; active power: relative default, slope, default slope, min, max;
        /// power factor: default, slope, default slope, min, max; reactive power: relative default,
        /// slope, default slope, min, max; frequency power: default, timeout, min, max).
        /// </summary>
        public byte[] RtuCtrlFlags { get; } = { 0, 1, 0, 0, 0, 0, 1, 0 };

        public double[] RtuCtrlParams { get; } = { 1, 100, 10, 10, 0, 100, 1, 0.1, 0.1, 0.9, 1, 0, 10, 10, -50, 50, 50, 60, 47.5, 51.5 };

        /// <summary>
        /// Operating values of the RTU control interface: faulty flag, error id, error, mode and
        /// status of active and of reactive power, WEC control; then 18 Doubles behind the sample
        /// rate (NAP info; setpoints of active power, power factor, reactive power, frequency power;
        /// values of active power, power factor, reactive power, voltage, frequency; set values of
        /// active power, power factor, reactive power; WEC setpoints of active power, power factor,
        /// reactive power, frequency power, NAP).
        /// </summary>
        public byte[] RtuCtrlStatus { get; } = { 1, 3, 7, 1, 1, 1, 1, 1 };

        public double[] RtuCtrlOpValues { get; } = { 1, 100, 1, 0, 50, 61.7, 1, 0, 100.2, 50, 100, 1, 0, 100, 1, 0, 50, 1 };

        /// <summary>
        /// Date of the RTU's data record.
        /// </summary>
        public DateTime DateRecordRtu { get; } = new DateTime(2026, 1, 1);

        /// <summary>
        /// Device updates pending: device and the update types (a mask; Device and Hmi may come together).
        /// </summary>
        public List<(byte IdDevice, UpdateType Types)> DeviceUpdates { get; } = new List<(byte, UpdateType)> { (1, UpdateType.Software), (2, UpdateType.Device | UpdateType.Hmi) };

        /// <summary>
        /// Bus values by plant and key (the keys of the program's datakeys.json and of its WEC
        /// parameter requests); a key not held reads the plant's latest aggregation of that signal
        /// id, else 0. Held at first: the WECs' active power limit and nominal power
        /// (arwParP, arwParNomP and the WEC parameter read's Power and PowerNominal).
        /// </summary>
        public Dictionary<(byte IdPlant, uint Key), double> BusValues { get; } = new byte[] { 1, 2 }
            .SelectMany(idPlant => new uint[] { 2302, 2309, 0x0100016A, 0x0109016A }.Select(key => (idPlant, key))).ToDictionary(item => item, item => 2000.0);

        /// <summary>
        /// Keys that are written: the sub-numbers (asuwSubNr0 to 2) that select what the next values are of.
        /// </summary>
        public HashSet<uint> KeysBusWrite { get; } = new HashSet<uint> { 2235, 2242, 2249 };
    }
}
