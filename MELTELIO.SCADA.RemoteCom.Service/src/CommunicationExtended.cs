namespace MELTELIO.SCADA.RemoteCom.Service
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using MELTELIO.SCADA.Commons.Enum;
    using MELTELIO.SCADA.RemoteCom.Dto;

    /// <summary>
    /// Session calls of the remote communication (server, versions, process ids, configurations,
    /// subscriptions) and the decoding of measurements by signal name.
    /// </summary>
    public class CommunicationExtended : CommunicationProtocol
    {
        /// <summary>
        /// Action code of the subscription of a data set (REMOTE_COM).
        /// </summary>
        public const byte IdActionSubscribe = 0x60;

        /// <summary>
        /// Action codes of the current and the historic aggregations of a data logger (DATLOG instance).
        /// </summary>
        public const byte IdActionAggregationsCurrent = 0x0A;
        public const byte IdActionAggregationsHist = 0x0B;

        /// <summary>
        /// Action code of the plant configurations (PLANTCFG, ranged).
        /// </summary>
        public const byte IdActionCfgsPlant = 120;

        /// <summary>
        /// Action code of the real-time measurements of a WEC (IFACEL): signals by name.
        /// </summary>
        public const byte IdActionMeasurementsRtWec = 0x82;

        /// <summary>
        /// Signals of the metadata by name; the value of a signal is the count of decimals its
        /// values are rounded to.
        /// </summary>
        protected readonly Dictionary<string, Signal> _baseSymbols;

        public CommunicationExtended(uint idSite, IEnumerable<Signal> signals, IConfiguration configuration)
            : base(idSite)
        {
            this.Configuration = configuration;
            this._baseSymbols = signals?.Where(signal => signal.Name != null).GroupBy(signal => signal.Name).ToDictionary(group => group.Key, group => group.First());
        }

        public IConfiguration Configuration { get; }

        /// <summary>
        /// Data sets subscribed at the start of a session.
        /// </summary>
        public IEnumerable<Subscription> Subscriptions { get; set; }

        /// <summary>
        /// Subscribes the data sets of <see cref="Subscriptions"/>: data set type and plant id (or
        /// plant group) per request.
        /// </summary>
        public async Task SubscribeAsync()
        {
            var requests = this.Subscriptions.Select(subscription => this.CreateRequest(
                new[] { (byte)subscription.DataType, subscription.Plant?.Id ?? (byte)subscription.PlantGroup },
                IdActionSubscribe,
                REMOTE_COM)).ToList();
            foreach (var response in await AcquireResponsesAsync(requests))
            {
                CheckErrorCode(response);
            }
        }

        /// <summary>
        /// Rounds a value to the count of decimals of its signal.
        /// </summary>
        protected double RoundWithScale(Signal baseSymbol, double value)
        {
            return baseSymbol.Value == null ? value : Math.Round(value, Convert.ToInt32(baseSymbol.Value));
        }

        /// <summary>
        /// Decodes a measurement reply: device id, error code, date and time with milliseconds and
        /// one Double per name, in the order of the names. NaN is a value not available.
        /// </summary>
        protected void ProcessMeasurement(Measurement measurement, byte[] response, IEnumerable<string> names)
        {
            var idx = 1;
            CheckErrorCode(response, idx);
            idx++;
            measurement.DateTime = ToDateTime2(response, ref idx);
            foreach (var name in names)
            {
                measurement.Signals.Add(this.ToSignal(name, response.ToDouble(ref idx), measurement.DateTime));
            }
        }

        /// <summary>
        /// Gets the signal of a value, rounded to the decimals of its signal; NaN is a value not available.
        /// </summary>
        private Signal ToSignal(string name, double value, DateTime? dateTime)
        {
            var signal = new Signal { Name = name, DateTime = dateTime };
            if (double.IsNaN(value))
            {
                signal.Quality.Validity = Validity.Invalid;
            }
            else
            {
                signal.Value = this._baseSymbols != null && this._baseSymbols.TryGetValue(name, out var baseSymbol) ? this.RoundWithScale(baseSymbol, value) : value;
            }

            return signal;
        }

        #region Session

        /// <summary>
        /// Acquires the server: version (major, minor), compilation number (UInt32), operating system
        /// (character) and its version (major, minor).
        /// </summary>
        public async Task<Server> AcquireServerAsync()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(IdActionServer, REMOTE_COM_INI))).First();
            var idx = 0;
            CheckErrorCode(response, idx);
            var versionServer = new VersionServer(ToVersion(response, ref idx)) { CompilationNumber = response.ToUInt32(ref idx) };
            return new Server
            {
                VersionServer = versionServer,
                OperatingSystem = (Dto.OperatingSystem)response.ToByte(ref idx),
                VersionOperatingSystem = ToVersion(response, ref idx)
            };
        }

        /// <summary>
        /// Acquires the version of the protocol (major, minor).
        /// </summary>
        public async Task<Version> AcquireVersionProtocolAsync()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(IdActionVersionProtocol, REMOTE_COM_INI))).First();
            var idx = 0;
            CheckErrorCode(response, idx);
            return ToVersion(response, ref idx);
        }

        /// <summary>
        /// Acquires the process ids: count (UInt16), then per process class name, instance name (both
        /// NUL-terminated) and id.
        /// </summary>
        public async Task<Dictionary<string, Dictionary<string, byte>>> AcquireIdsProcessAsync()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(IdActionIdsProcess, REMOTE_COM_INI))).First();
            var idx = 0;
            CheckErrorCode(response, idx);
            var idsProcess = new Dictionary<string, Dictionary<string, byte>>();
            var cntProcesses = response.ToUInt16(ref idx);
            for (var i = 0; i < cntProcesses; i++)
            {
                var nameClass = response.ToString(ref idx);
                var nameInstance = response.ToString(ref idx);
                if (!idsProcess.TryGetValue(nameClass, out var idsInstance))
                {
                    idsProcess[nameClass] = idsInstance = new Dictionary<string, byte>();
                }

                idsInstance[nameInstance] = response.ToByte(ref idx);
            }

            return idsProcess;
        }

        /// <summary>
        /// Acquires the status of the processes: starting, restarting, ending (one byte each).
        /// </summary>
        public async Task<StatusProcesses> AcquireStatusProcessesAsync()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(IdActionStatusProcesses, REMOTE_COM_INI))).First();
            var idx = 0;
            CheckErrorCode(response, idx);
            return new StatusProcesses
            {
                IsStarting = response.ToBool(ref idx),
                IsRestarting = response.ToBool(ref idx),
                IsEnding = response.ToBool(ref idx)
            };
        }

        /// <summary>
        /// Tells the server the client: id (UInt16) and version (major, minor, build, revision as bytes).
        /// </summary>
        public async Task ProvideClientDescriptionAsync(ClientDescription clientDescription)
        {
            var data = new List<byte>(BitConverter.GetBytes((ushort)clientDescription.IdClient));
            var version = clientDescription.VersionClient;
            data.AddRange(new[] { version.Major, version.Minor, Math.Max(version.Build, 0), Math.Max(version.Revision, 0) }.Select(part => (byte)part));
            var response = (await AcquireResponsesAsync(CreateRequest(data, IdActionClientDescription, REMOTE_COM_INI))).First();
            CheckErrorCode(response);
        }

        /// <summary>
        /// Acquires date and time of the server (<see cref="CommunicationProtocol.ToDateTime"/>) and whether summer time is on.
        /// </summary>
        public async Task<CfgDateTime> AcquireCfgDateTimeAsync()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(IdActionCfgDateTime, REMOTE_COM_INI))).First();
            var idx = 0;
            CheckErrorCode(response, idx);
            return new CfgDateTime
            {
                DateTime = ToDateTime(response, ref idx),
                IsSummerTime = response.ToBool(ref idx)
            };
        }

        /// <summary>
        /// Acquires the SIAM configuration: token required, TLS required (one byte each).
        /// </summary>
        public async Task<CfgSiam> AcquireCfgSiamAsync()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(IdActionCfgSiam, REMOTE_COM_INI))).First();
            var idx = 0;
            CheckErrorCode(response, idx);
            return new CfgSiam
            {
                IsTokenRequired = response.ToBool(ref idx),
                IsTlsRequired = response.ToBool(ref idx)
            };
        }

        /// <summary>
        /// Acquires the next blocks of the plant configurations, from the control address on. An
        /// entry: id, address, control type, bus system, serial number (UInt32), alias (21 bytes),
        /// nominal active power (UInt16), special id, rotor diameter (Double) and, from protocol 1.1
        /// on, the IP address (16 bytes).
        /// </summary>
        public async Task<IEnumerable<CfgPlant>> AcquireCfgsPlantAsync(Range range, Version versionProtocol, byte addressCtrl)
        {
            var cfgsPlant = new List<CfgPlant>();
            var isIpAddress = versionProtocol != null && versionProtocol >= new Version(1, 1);
            var responses = await AcquireResponsesAsync(CreateRequestsRange(range, IdActionCfgsPlant, PLANTCFG, new List<byte> { addressCtrl }, isUsedCntBlocksTotal: true));
            foreach (var response in responses)
            {
                var idx = 0;
                CheckErrorCode(response, idx);
                UpdateRange(range, response, ref idx, isCntBlocksTotalUsed: true);
                for (var i = 0; i < range.CntEntriesPerBlockResponse; i++)
                {
                    cfgsPlant.Add(new CfgPlant
                    {
                        Id = response.ToByte(ref idx),
                        Address = response.ToByte(ref idx),
                        Code = (ControlType)response.ToByte(ref idx),
                        BusSystem = response.ToByte(ref idx),
                        SerialNumber = response.ToUInt32(ref idx),
                        Alias = response.ToString(ref idx, StringLength.VarChat20).Trim(),
                        PowerActiveNominal = response.ToUInt16(ref idx),
                        IdSpecial = response.ToByte(ref idx),
                        DiameterRotor = response.ToDouble(ref idx),
                        IpAddress = isIpAddress ? response.ToString(ref idx, 16) : null
                    });
                }
            }

            return cfgsPlant;
        }

        /// <summary>
        /// Acquires the version of an application (PLANTPAR): major, minor.
        /// </summary>
        public async Task<Version> AcquireAppVersion(int idApp)
        {
            var response = (await AcquireResponsesAsync(CreateRequest(new[] { (byte)idApp }, code_APPCFG, PLANTPAR))).First();
            var idx = 0;
            CheckErrorCode(response, idx, PLANTPAR);
            return ToVersion(response, ref idx);
        }

        #endregion

        #region Aggregations and measurements of WECs

        /// <summary>
        /// Acquires the current aggregations of a data logger (instance of DATLOG) for the devices and signals.
        /// </summary>
        public async Task<IEnumerable<Aggregation>> AcquireAggregationsCurrentAsync(IEnumerable<byte> idsDevice, Intervals interval, IEnumerable<uint> idsSignal, string nameInstance)
        {
            var data = new List<byte> { (byte)interval };
            data.AddRange(GetBytesIds(idsDevice, idsSignal));
            var response = (await AcquireResponsesAsync(CreateRequest(data, IdActionAggregationsCurrent, DATLOG, nameInstance))).First();
            var idx = 0;
            CheckErrorCode(response, idx);
            return ToAggregations(response, ref idx, response.ToUInt16(ref idx), idsSignal);
        }

        /// <summary>
        /// Acquires the next blocks of the historic aggregations of a data logger (instance of
        /// DATLOG) for a device (0: all) and a date (null: the averages).
        /// </summary>
        public async Task<IEnumerable<Aggregation>> AcquireAggregationsHistAsync(Range range, byte idDevice, Intervals interval, IEnumerable<uint> idsSignal, string nameInstance, DateTime? dateTime)
        {
            var aggregations = new List<Aggregation>();
            var param = new List<byte> { (byte)interval, idDevice, dateTime.HasValue ? (byte)1 : (byte)0 };
            param.AddRange(GetBytes(dateTime ?? DateTime.MinValue, Intervals.Second));
            param.AddRange(GetBytesIds(Enumerable.Empty<byte>(), idsSignal));
            var responses = await AcquireResponsesAsync(CreateRequestsRange(range, IdActionAggregationsHist, DATLOG, param, nameInstance, isUsedCntBlocksTotal: true));
            foreach (var response in responses)
            {
                var idx = 0;
                CheckErrorCode(response, idx);
                UpdateRange(range, response, ref idx, isCntBlocksTotalUsed: true);
                aggregations.AddRange(ToAggregations(response, ref idx, range.CntEntriesPerBlockResponse ?? 0, idsSignal));
            }

            return aggregations;
        }

        /// <summary>
        /// Acquires the real-time measurements of a WEC: device id, error code, date and time with
        /// milliseconds, count of signals (byte), then per signal its name (NUL-terminated) and value (Double).
        /// </summary>
        public async Task<Measurement> LegacyAcquireMeasurementsRtWecAsync(byte idWec)
        {
            var response = (await AcquireResponsesAsync(CreateRequest(new[] { idWec }, IdActionMeasurementsRtWec, IFACEL))).First();
            var idx = 1;
            CheckErrorCode(response, idx);
            idx++;
            var measurement = new Measurement { DateTime = ToDateTime2(response, ref idx) };
            var cntSignals = response.ToByte(ref idx);
            for (var i = 0; i < cntSignals; i++)
            {
                var name = response.ToString(ref idx);
                measurement.Signals.Add(this.ToSignal(name, response.ToDouble(ref idx), measurement.DateTime));
            }

            return measurement;
        }

        /// <summary>
        /// Gets count (byte) and ids of the devices, count (byte) and ids (UInt32) of the signals.
        /// </summary>
        private static IEnumerable<byte> GetBytesIds(IEnumerable<byte> idsDevice, IEnumerable<uint> idsSignal)
        {
            var bytes = new List<byte> { (byte)idsDevice.Count() };
            bytes.AddRange(idsDevice);
            bytes.Add((byte)idsSignal.Count());
            bytes.AddRange(idsSignal.SelectMany(BitConverter.GetBytes));
            return bytes;
        }

        /// <summary>
        /// Reads aggregations: device id, count of errors, count of samples (UInt32), date and time,
        /// one Double per signal (NaN: no value).
        /// </summary>
        private static List<Aggregation> ToAggregations(byte[] response, ref int idx, int cntAggregations, IEnumerable<uint> idsSignal)
        {
            var aggregations = new List<Aggregation>();
            for (var i = 0; i < cntAggregations; i++)
            {
                var aggregation = new Aggregation
                {
                    IdDevice = response.ToByte(ref idx),
                    CntError = response.ToByte(ref idx),
                    CntSamples = response.ToUInt32(ref idx),
                    DateTime = ToDateTime(response, ref idx)
                };
                foreach (var idSignal in idsSignal)
                {
                    var value = response.ToDouble(ref idx);
                    aggregation.Signals.Add(new Signal { Name = idSignal.ToString(), DateTime = aggregation.DateTime, Value = double.IsNaN(value) ? null : value });
                }

                aggregations.Add(aggregation);
            }

            return aggregations;
        }

        #endregion
    }
}
