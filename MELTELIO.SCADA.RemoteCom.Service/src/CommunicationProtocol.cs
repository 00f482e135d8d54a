namespace MELTELIO.SCADA.RemoteCom.Service
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;

    using MELTELIO.SCADA.Commons.Enum;
    using MELTELIO.SCADA.RemoteCom.Dto;

    /// <summary>
    /// Remote communication protocol: frame transport over <see cref="stream"/>, building of the
    /// requests to the server processes, reading of the replies and the start of a session (key
    /// table, login).
    /// </summary>
    /// <remarks>
    /// A request is a frame (<see cref="Frame.BuildFrame"/>) addressed to a process id and an action
    /// code. The process id is looked up by process class and instance in <see cref="IdsProcess"/>.
    /// A reply is a frame of the same process and action; the transport hands back its body, the
    /// payload after the process id and the action code. A reply that fails holds no data, only its
    /// error code (<see cref="CheckErrorCode"/>).
    /// </remarks>
    public class CommunicationProtocol : IDisposable
    {
        #region Process classes

        public const string REMOTE_COM_INI = "REMOTE_COM_INI";
        public const string REMOTE_COM = "REMOTE_COM";
        public const string SCADA = "SCADA";
        public const string IFACEL = "IFACEL";
        public const string PLANTPAR = "PLANTPAR";
        public const string PLANTCFG = "PLANTCFG";
        public const string CTRPARA = "CTRPARA";
        public const string PLANTEVENT = "PLANTEVENT";
        public const string PLANTCTR = "PLANTCTR";
        public const string CONSUME = "CONSUME";
        public const string SETPCTR = "SETPCTR";
        public const string HAZARD = "HAZARD";
        public const string FAULTMSG = "FAULTMSG";
        public const string SPUPDATE = "SPUPDATE";
        public const string RESET = "RESET";
        public const string PLANTVERS = "PLANTVERS";
        public const string GPS = "GPS";
        public const string USV = "USV";
        public const string PROGMAN = "PROGMAN";
        public const string FARMCTR = "FARMCTR";
        public const string BUSKOM = "BUSKOM";
        public const string BNK = "BNK";
        public const string BATPROT = "BATPROT";
        public const string AVAIL = "AVAIL";
        public const string TRIGLOG = "TRIGLOG";
        public const string RTU = "RTU";
        public const string PSTCAL = "PSTCAL";
        public const string PEVECTR = "PEVECTR";
        public const string OPC = "OPC";
        public const string DATLOG = "DATLOG";

        #endregion

        #region Action codes

        /// <summary>
        /// REMOTE_COM_INI: request of the session key table.
        /// </summary>
        public const byte IdActionKeyTable = 0x01;

        /// <summary>
        /// REMOTE_COM_INI: acceptance of the key table; its reply is the first one under the new table.
        /// </summary>
        public const byte IdActionKeyTableAccept = 0x02;

        /// <summary>
        /// REMOTE_COM_INI: login with user name, password and user level.
        /// </summary>
        public const byte IdActionLogin = 0x03;

        /// <summary>
        /// REMOTE_COM_INI: server version and operating system.
        /// </summary>
        public const byte IdActionServer = 0x04;

        /// <summary>
        /// REMOTE_COM_INI: version of the protocol.
        /// </summary>
        public const byte IdActionVersionProtocol = 0x05;

        /// <summary>
        /// REMOTE_COM_INI: process ids by process class and instance.
        /// </summary>
        public const byte IdActionIdsProcess = 0x06;

        /// <summary>
        /// REMOTE_COM_INI: status of the processes (starting, restarting, ending).
        /// </summary>
        public const byte IdActionStatusProcesses = 0x07;

        /// <summary>
        /// REMOTE_COM_INI: description of the client (id and version).
        /// </summary>
        public const byte IdActionClientDescription = 0x08;

        /// <summary>
        /// REMOTE_COM_INI: date and time of the server.
        /// </summary>
        public const byte IdActionCfgDateTime = 0x0D;

        /// <summary>
        /// REMOTE_COM_INI: SIAM configuration (token and TLS required).
        /// </summary>
        public const byte IdActionCfgSiam = 0x74;

        /// <summary>
        /// REMOTE_COM_INI: signed token of the identity provider.
        /// </summary>
        public const byte IdActionToken = 0x75;

        public const byte code_APPCFG = 0x8E;
        public const byte code_PVERSION = 0x8C;
        public const byte code_PARSTAT = 0x8D;
        public const byte RequestIdExecuteManufacturerUpdate = 0x21;

        public const byte FunctionCodeDeviceSoftwareChangeLatest = 0x60;
        public const byte FunctionCodeRequestMeasurements1CSEVSEa = 0x8A;

        #endregion

        /// <summary>
        /// Payloads read but not yet handed to a request.
        /// </summary>
        private readonly List<List<byte>> payloadsPending = new List<List<byte>>();

        /// <summary>
        /// One exchange of requests and replies at a time, so replies pair with their requests.
        /// </summary>
        private readonly SemaphoreSlim semaphoreExchange = new SemaphoreSlim(1, 1);

        /// <summary>
        /// The frame protocol of the session.
        /// </summary>
        protected Frame frame = new Frame();

        /// <summary>
        /// The stream to the server (TLS or plain).
        /// </summary>
        protected Stream stream;

        public CommunicationProtocol(uint idSite)
        {
            this.IdSite = idSite;
        }

        public uint IdSite { get; protected set; }

        /// <summary>
        /// Process ids: process class → instance → id.
        /// </summary>
        public Dictionary<string, Dictionary<string, byte>> IdsProcess { get; set; }

        public Version VersionProtocol { get; set; }

        public Version VersionBusCom { get; set; }

        public Server Server { get; set; }

        /// <summary>
        /// Count of requests sent before their replies are read.
        /// </summary>
        public int CntMaxRequestsPending { get; set; } = 1;

        #region Session

        /// <summary>
        /// Starts the session on the current stream: a key table change not yet applied is dropped
        /// and the cipher starts at its first key.
        /// </summary>
        public void Start()
        {
            this.payloadsPending.Clear();
            this.frame.KeyTableChange = null;
            this.frame.Cryptography.Reset();
        }

        /// <summary>
        /// Acquires the key table of the session (256 bytes).
        /// </summary>
        public async Task<byte[]> AcquireKeyTableAsync()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(IdActionKeyTable, REMOTE_COM_INI))).First();
            CheckErrorCode(response);
            return response;
        }

        /// <summary>
        /// Accepts the key table; the key table change set before is applied to this reply and to
        /// all later frames.
        /// </summary>
        public async Task AcceptKeyTableAsync()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(IdActionKeyTableAccept, REMOTE_COM_INI))).First();
            CheckErrorCode(response);
        }

        /// <summary>
        /// Logs in: user name (field of 21 bytes), password (field of 11 bytes) and the user level
        /// asked for (0xFF: none). The reply carries 0 and the user level granted.
        /// </summary>
        public async Task<UserLevel?> AuthenticateAsync(NetworkCredential credential, UserLevel? userLevel)
        {
            var data = new List<byte>();
            data.AddRange(TypeConverter.GetBytes(credential.UserName, StringLength.VarChat20));
            data.AddRange(TypeConverter.GetBytes(credential.Password, 11));
            data.Add((byte)(userLevel ?? UserLevel.Undefined));

            var response = (await AcquireResponsesAsync(CreateRequest(data, IdActionLogin, REMOTE_COM_INI))).First();
            CheckErrorCode(response);
            var userLevelGranted = (UserLevel)response[1];
            return userLevelGranted == UserLevel.Undefined ? null : userLevelGranted;
        }

        /// <summary>
        /// Starts the session, takes over the key table of the server and logs in.
        /// </summary>
        public async Task<UserLevel?> StartSession(NetworkCredential credential)
        {
            this.Start();
            this.frame.KeyTableChange = await this.AcquireKeyTableAsync();
            await this.AcceptKeyTableAsync();
            return await this.AuthenticateAsync(credential, null);
        }

        /// <summary>
        /// Sends the signed token of the identity provider to the server.
        /// </summary>
        public async Task UpdateToken(byte[] signedToken)
        {
            var response = (await AcquireResponsesAsync(CreateRequest(signedToken, IdActionToken, REMOTE_COM_INI))).First();
            CheckErrorCode(response);
        }

        #endregion

        #region Transport

        /// <summary>
        /// Sends one request frame and reads its reply.
        /// </summary>
        protected Task<List<byte[]>> AcquireResponsesAsync(List<byte> request, bool isWithHeader = false, bool isOneByOne = false, bool isLegacy = false)
        {
            return this.AcquireResponsesAsync(new List<List<byte>> { request }, isWithHeader, isOneByOne, isLegacy);
        }

        /// <summary>
        /// Sends the request frames (built and enciphered) and reads one reply per request, in the
        /// order of the requests. At most <see cref="CntMaxRequestsPending"/> requests are sent
        /// before their replies are read.
        /// </summary>
        /// <param name="requests">The request frames.</param>
        /// <param name="isWithHeader"><c>true</c>: a reply keeps its process id and action code in front of the body.</param>
        /// <param name="isOneByOne"><c>true</c>: each request waits for the reply of the one before.</param>
        /// <param name="isLegacy"><c>true</c>: the replies are handed over as read (process id, action code, body) for the legacy protocol classes.</param>
        /// <returns>The replies.</returns>
        protected async Task<List<byte[]>> AcquireResponsesAsync(List<List<byte>> requests, bool isWithHeader = false, bool isOneByOne = false, bool isLegacy = false)
        {
            var responses = new List<byte[]>();
            var cntPerExchange = isOneByOne ? 1 : Math.Max(1, this.CntMaxRequestsPending);

            await this.semaphoreExchange.WaitAsync();
            try
            {
                for (var idxRequest = 0; idxRequest < requests.Count; idxRequest += cntPerExchange)
                {
                    var requestsExchange = requests.Skip(idxRequest).Take(cntPerExchange).ToList();
                    foreach (var request in requestsExchange)
                    {
                        await this.stream.WriteAsync(request.ToArray(), 0, request.Count);
                    }

                    await this.stream.FlushAsync();

                    while (this.payloadsPending.Count < requestsExchange.Count)
                    {
                        this.payloadsPending.AddRange(await this.frame.ReadPayloadsAsync(this.stream, CancellationToken.None));
                    }

                    var cntHeader = isWithHeader || isLegacy ? 0 : 2;
                    responses.AddRange(this.payloadsPending.Take(requestsExchange.Count).Select(payload => payload.Skip(cntHeader).ToArray()));
                    this.payloadsPending.RemoveRange(0, requestsExchange.Count);
                }
            }
            finally
            {
                this.semaphoreExchange.Release();
            }

            return responses;
        }

        #endregion

        #region Requests

        /// <summary>
        /// Gets the id of a process; the instance defaults to the class name. Before the process
        /// ids are known, the remote communication processes answer at id 0.
        /// </summary>
        public static byte GetIdProcess(Dictionary<string, Dictionary<string, byte>> idsProcess, string nameClass, string nameInstance)
        {
            if (idsProcess != null
                && idsProcess.TryGetValue(nameClass, out var idsInstance)
                && idsInstance.TryGetValue(nameInstance ?? nameClass, out var idProcess))
            {
                return idProcess;
            }

            if (nameClass == REMOTE_COM_INI || (nameClass == REMOTE_COM && idsProcess == null))
            {
                return 0;
            }

            throw new ServiceException($"Process {nameClass} {nameInstance} not available", ErrorCode.ProccessNotAvailable);
        }

        public List<byte> CreateRequest(byte idAction, string nameClass)
        {
            return this.CreateRequest(Enumerable.Empty<byte>(), idAction, nameClass);
        }

        public List<byte> CreateRequest(byte data1, byte data2, byte idAction, string nameClass)
        {
            return this.CreateRequest(new[] { data1, data2 }, idAction, nameClass);
        }

        /// <summary>
        /// Creates the request frame of an action of a process.
        /// </summary>
        /// <param name="data">The payload.</param>
        /// <param name="idAction">The action code.</param>
        /// <param name="nameClass">The process class.</param>
        /// <param name="nameInstance">The process instance (default: the class name).</param>
        /// <param name="idsProcess">The process ids to look the process up in (default: <see cref="IdsProcess"/>).</param>
        public List<byte> CreateRequest(IEnumerable<byte> data, byte idAction, string nameClass, string nameInstance = null, Dictionary<string, Dictionary<string, byte>> idsProcess = null)
        {
            return this.CreateRequest(data, idAction, GetIdProcess(idsProcess ?? this.IdsProcess, nameClass, nameInstance));
        }

        public List<byte> CreateRequest(IEnumerable<byte> data, byte idAction, byte idProcess)
        {
            return this.frame.BuildFrame(data, idProcess, idAction);
        }

        /// <summary>
        /// Creates the requests of the next blocks of a ranged read: from <see cref="Range.IdxBlock"/>
        /// on, at most <see cref="Range.CntBlocksMaxPerCall"/> blocks and none past
        /// <see cref="Range.CntBlocksTotal"/>. Payload: <paramref name="param"/>, block index (UInt16),
        /// entries per block asked for (UInt16, left out with <paramref name="isCntEntriesPerBlockUnused"/>),
        /// <paramref name="optionals"/>.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <param name="idAction">The action code.</param>
        /// <param name="nameClass">The process class.</param>
        /// <param name="param">Bytes in front of the block fields.</param>
        /// <param name="nameInstance">The process instance.</param>
        /// <param name="isCntEntriesPerBlockUnused">The request carries no count of entries per block.</param>
        /// <param name="isUsedCntBlocksTotal">The replies carry the total count of blocks, so several blocks are asked for at once; else one block per call.</param>
        /// <param name="isMaxBlockIndex0">The block index is sent as one byte.</param>
        /// <param name="optionals">Bytes behind the block fields.</param>
        public List<List<byte>> CreateRequestsRange(Range range, byte idAction, string nameClass, List<byte> param = null, string nameInstance = null, bool isCntEntriesPerBlockUnused = false, bool isUsedCntBlocksTotal = false, bool isMaxBlockIndex0 = false, List<byte> optionals = null)
        {
            var requests = new List<List<byte>>();
            var cntBlocks = isUsedCntBlocksTotal ? Math.Max(1, (int)range.CntBlocksMaxPerCall) : 1;
            for (var idxBlock = range.IdxBlock; idxBlock < range.CntBlocksTotal && requests.Count < cntBlocks; idxBlock++)
            {
                var data = new List<byte>();
                if (param != null)
                {
                    data.AddRange(param);
                }

                if (isMaxBlockIndex0)
                {
                    data.Add((byte)idxBlock);
                }
                else
                {
                    data.AddRange(BitConverter.GetBytes(idxBlock));
                }

                if (!isCntEntriesPerBlockUnused)
                {
                    data.AddRange(BitConverter.GetBytes(range.CntEntriesPerBlockRequest));
                }

                if (optionals != null)
                {
                    data.AddRange(optionals);
                }

                requests.Add(this.CreateRequest(data, idAction, nameClass, nameInstance));
            }

            return requests;
        }

        /// <summary>
        /// Creates one bus communication request (BUSKOM, action 1) per WEC: WEC id, count of
        /// signals, the signal ids (UInt32) and, to write, the values (Double). The reply carries
        /// the WEC id, the count and the values read.
        /// </summary>
        public List<List<byte>> CreateRequestsBusCom(IEnumerable<byte> idsWec, IEnumerable<uint> idsSignal, IEnumerable<double> values = null)
        {
            return idsWec.Select(idWec =>
            {
                var data = new List<byte> { idWec, (byte)idsSignal.Count() };
                data.AddRange(idsSignal.SelectMany(BitConverter.GetBytes));
                if (values != null)
                {
                    data.AddRange(values.SelectMany(BitConverter.GetBytes));
                }

                return this.CreateRequest(data, 1, BUSKOM);
            }).ToList();
        }

        #endregion

        #region Replies

        /// <summary>
        /// Throws a <see cref="ServiceException"/> with the description of the error code when the
        /// reply is an error reply: it ends with the byte at <paramref name="idx"/> and that byte is
        /// not 0. A longer reply carries its data from <paramref name="idx"/> on.
        /// </summary>
        /// <param name="response">The reply.</param>
        /// <param name="idx">Index of the error code.</param>
        /// <param name="nameClass">Process class whose own error texts come first.</param>
        public void CheckErrorCode(byte[] response, int idx = 0, string nameClass = "")
        {
            if (response.Length == idx + 1 && response[idx] != 0)
            {
                var errorCode = (ErrorCode)response[idx];
                var description = Description.ErrorCode.TryGetValue(nameClass, out var descriptions) && descriptions.TryGetValue(errorCode, out var text)
                    ? text
                    : Description.ErrorCode[string.Empty].TryGetValue(errorCode, out text) ? text : $"Error {response[idx]}";
                throw new ServiceException(description, errorCode);
            }
        }

        /// <summary>
        /// Reads the block header of a ranged reply at <paramref name="idx"/>: block index (UInt16),
        /// count of entries in the block (UInt16) and, with <paramref name="isCntBlocksTotalUsed"/>,
        /// the count of blocks (UInt16). Without the total, the read ends with the first block that
        /// holds fewer entries than asked for.
        /// </summary>
        /// <param name="range">The range to update.</param>
        /// <param name="response">The reply.</param>
        /// <param name="idx">The read index; moved past the header.</param>
        /// <param name="isCntEntriesPerBlockUnused">The header has no count of entries; the count is the UInt16 behind the header, which the caller skips.</param>
        /// <param name="isMaxBlockIndex0">The block field holds the highest block index (from 0) instead of the count.</param>
        /// <param name="isCntBlocksTotalUsed">The header carries the block field.</param>
        /// <param name="withIdPlant">The reply carries the plant id (byte) ahead of the header; it is stepped over.</param>
        /// <param name="groupEntries">The entries are those of a group, whose id (byte) the reply carries ahead of the header, behind the plant id; it is stepped over.</param>
        public static void UpdateRange(Range range, byte[] response, ref int idx, bool isCntEntriesPerBlockUnused = false, bool isMaxBlockIndex0 = false, bool isCntBlocksTotalUsed = false, bool withIdPlant = false, bool groupEntries = false)
        {
            idx += (withIdPlant ? 1 : 0) + (groupEntries ? 1 : 0);
            var idxBlock = response.ToUInt16(ref idx);
            range.CntEntriesPerBlockResponse = isCntEntriesPerBlockUnused ? null : response.ToUInt16(ref idx);
            if (isCntBlocksTotalUsed)
            {
                var cntBlocks = response.ToUInt16(ref idx);
                range.CntBlocksTotal = (ushort)(isMaxBlockIndex0 ? cntBlocks + 1 : cntBlocks);
            }

            if (isCntEntriesPerBlockUnused)
            {
                range.CntEntriesPerBlockResponse = response.ToUInt16(idx, true);
            }

            if (!isCntBlocksTotalUsed)
            {
                range.CntBlocksTotal = (ushort)(range.CntEntriesPerBlockResponse < range.CntEntriesPerBlockRequest ? idxBlock + 1 : idxBlock + 2);
            }

            range.IdxBlock = (ushort)(idxBlock + 1);
        }

        #endregion

        #region Readers

        protected static bool ToBool(byte[] bytes, ref int idx) => TypeConverter.ToBool(bytes, ref idx);

        protected static byte ToByte(byte[] bytes, ref int idx) => TypeConverter.ToByte(bytes, ref idx);

        protected static sbyte ToSByte(byte[] bytes, ref int idx) => TypeConverter.ToSByte(bytes, ref idx);

        protected static short ToInt16(byte[] bytes, ref int idx, bool isTSP = true) => TypeConverter.ToInt16(bytes, ref idx, isTSP);

        protected static ushort ToUInt16(byte[] bytes, ref int idx, bool isTSP = true) => TypeConverter.ToUInt16(bytes, ref idx, isTSP);

        protected static uint ToUInt32(byte[] bytes, ref int idx, bool isTSP = true) => TypeConverter.ToUInt32(bytes, ref idx, isTSP);

        protected static double ToDouble(byte[] bytes, ref int idx, bool isTSP = true) => TypeConverter.ToDouble(bytes, ref idx, isTSP);

        /// <summary>
        /// Reads a date and time: year (UInt16), month, day, hour, minute, second. A year or month
        /// of 0 gives null.
        /// </summary>
        public static DateTime? ToDateTime(byte[] bytes, ref int idx)
        {
            var year = bytes.ToUInt16(ref idx);
            var month = bytes.ToByte(ref idx);
            var day = bytes.ToByte(ref idx);
            var hour = bytes.ToByte(ref idx);
            var minute = bytes.ToByte(ref idx);
            var second = bytes.ToByte(ref idx);
            return ToDateTimeValid(year, month, day, hour, minute, second, 0);
        }

        /// <summary>
        /// Reads a date and time with milliseconds: as <see cref="ToDateTime"/>, then milliseconds (UInt16).
        /// </summary>
        public static DateTime? ToDateTime2(byte[] bytes, ref int idx)
        {
            var dateTime = ToDateTime(bytes, ref idx);
            var millisecond = bytes.ToUInt16(ref idx);
            return dateTime?.AddMilliseconds(Math.Min((int)millisecond, 999));
        }

        /// <summary>
        /// Reads a date and time in DOS form: date (UInt16: year - 1980, month, day), time (UInt16:
        /// hour, minute, second / 2). A date of 0 gives null.
        /// </summary>
        public static DateTime? ToDateTime3(byte[] bytes, ref int idx)
        {
            var date = bytes.ToUInt16(ref idx);
            var time = bytes.ToUInt16(ref idx);
            return ToDateTimeDos(date, time);
        }

        /// <summary>
        /// Reads a date: year (UInt16), month, day.
        /// </summary>
        public DateTime? ToDate(byte[] bytes, ref int idx)
        {
            var year = bytes.ToUInt16(ref idx);
            var month = bytes.ToByte(ref idx);
            var day = bytes.ToByte(ref idx);
            return ToDateTimeValid(year, month, day, 0, 0, 0, 0);
        }

        /// <summary>
        /// Reads a date in DOS form (UInt16: year - 1980, month, day). 0 gives null.
        /// </summary>
        public static DateTime? ToDate2(byte[] bytes, ref int idx)
        {
            return ToDateTimeDos(bytes.ToUInt16(ref idx), 0);
        }

        /// <summary>
        /// Reads the UTC time of an entry: seconds since 1970-01-01 UTC (Int64). 0 gives the local
        /// time of the entry as UTC.
        /// </summary>
        public static DateTime? GetDateTimeUtc(byte[] bytes, ref int idx, DateTime? dateTimeLocal)
        {
            var seconds = BitConverter.ToInt64(bytes, idx);
            idx += 8;
            return seconds == 0 ? dateTimeLocal?.ToUniversalTime() : DateTimeOffset.FromUnixTimeSeconds(seconds).UtcDateTime;
        }

        /// <summary>
        /// Reads <paramref name="count"/> counts of seconds (UInt32), one per T-time class.
        /// </summary>
        public static List<uint> ToSecondsTTimes(byte[] bytes, ref int idx, int count = 5)
        {
            var secondsTTimes = new List<uint>();
            for (var i = 0; i < count; i++)
            {
                secondsTTimes.Add(bytes.ToUInt32(ref idx));
            }

            return secondsTTimes;
        }

        /// <summary>
        /// Reads a coordinate: degrees and minutes as a Double (dddmm.mmmm) and the hemisphere as a
        /// character. Degrees are negative when the hemisphere is not <paramref name="hemispherePositive"/> ('N' or 'E').
        /// </summary>
        public static double ToCoordinate(byte[] bytes, ref int idx, char hemispherePositive)
        {
            var value = bytes.ToDouble(ref idx);
            var hemisphere = (char)bytes.ToByte(ref idx);
            var degrees = Math.Truncate(value / 100);
            var coordinate = degrees + ((value - (degrees * 100)) / 60);
            return hemisphere == hemispherePositive ? coordinate : -coordinate;
        }

        /// <summary>
        /// Gets the bytes of a date down to a resolution: year (UInt16), month, day, hour, minute,
        /// second; a resolution of a year sends the year only, of a month year and month, and so on.
        /// </summary>
        public static IEnumerable<byte> GetBytes(DateTime dateTime, Intervals resolution)
        {
            var bytes = new List<byte>(BitConverter.GetBytes((ushort)dateTime.Year));
            var parts = new[] { dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second };
            int cntParts;
            switch (resolution)
            {
                case Intervals.Year: cntParts = 0; break;
                case Intervals.Month: cntParts = 1; break;
                case Intervals.Week:
                case Intervals.Day: cntParts = 2; break;
                case Intervals.Hour: cntParts = 3; break;
                case Intervals.QuarterHour:
                case Intervals.TenMinutes:
                case Intervals.Minute: cntParts = 4; break;
                default: cntParts = 5; break;
            }

            bytes.AddRange(parts.Take(cntParts).Select(part => (byte)part));
            return bytes;
        }

        /// <summary>
        /// Reads the reply of an upload start: id of the loading process,
        /// compression version, block size (UInt16), file size (UInt32), DOS date and time, path.
        /// </summary>
        public static MetaDataFile GetMetaDataFileUpload(byte[] response)
        {
            var idx = 0;
            return new MetaDataFile
            {
                IdProcess = response.ToByte(ref idx),
                VersionCompression = response.ToByte(ref idx),
                CntBytesBlock = response.ToUInt16(ref idx),
                CntBytesFile = response.ToUInt32(ref idx),
                DateTimeModification = ToDateTime3(response, ref idx),
                FullPathFile = idx < response.Length ? response.ToString(ref idx) : null
            };
        }

        /// <summary>
        /// Reads a version: major, minor (one byte each).
        /// </summary>
        public static Version ToVersion(byte[] bytes, ref int idx)
        {
            var major = bytes.ToByte(ref idx);
            var minor = bytes.ToByte(ref idx);
            return new Version(major, minor);
        }

        /// <summary>
        /// Gets a version written as a number: 2.39 is version 2.39.
        /// </summary>
        public static Version ToVersion(double version)
        {
            var major = (int)Math.Truncate(version);
            return new Version(major, (int)Math.Round((version - major) * 100));
        }

        /// <summary>
        /// Reads a version: major, minor (UInt16 each).
        /// </summary>
        public static Version ToVersion2(byte[] bytes, ref int idx)
        {
            var major = bytes.ToUInt16(ref idx);
            var minor = bytes.ToUInt16(ref idx);
            return new Version(major, minor);
        }

        /// <summary>
        /// Reads a version: major, minor, build, revision (one byte each).
        /// </summary>
        public static Version ToVersion4(byte[] bytes, ref int idx)
        {
            var major = bytes.ToByte(ref idx);
            var minor = bytes.ToByte(ref idx);
            var build = bytes.ToByte(ref idx);
            var revision = bytes.ToByte(ref idx);
            return new Version(major, minor, build, revision);
        }

        /// <summary>
        /// Gets a DOS date (year - 1980, month, day) and time (hour, minute, second / 2); a date of 0 gives null.
        /// </summary>
        private static DateTime? ToDateTimeDos(ushort date, ushort time)
        {
            return date == 0 ? null : ToDateTimeValid(((date & 0xFE00) >> 9) + 1980, (date & 0x01E0) >> 5, date & 0x001F, (time & 0xF800) >> 11, (time & 0x07E0) >> 5, (time & 0x001F) * 2, 0);
        }

        private static DateTime? ToDateTimeValid(int year, int month, int day, int hour, int minute, int second, int millisecond)
        {
            if (year < 1 || month < 1 || month > 12 || day < 1 || day > DateTime.DaysInMonth(year, month) || hour > 23 || minute > 59 || second > 59)
            {
                return null;
            }

            return new DateTime(year, month, day, hour, minute, second, millisecond);
        }

        #endregion

        /// <summary>
        /// Releases the stream.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the stream when <paramref name="disposing"/> is <c>true</c>.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.stream?.Dispose();
                this.semaphoreExchange.Dispose();
            }
        }
    }
}
