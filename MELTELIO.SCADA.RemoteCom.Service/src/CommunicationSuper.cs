/*
 * Wraps numbered remote commands into typed async calls: reads bank states, fault messages, SCADA
 * events, navigation lights, versions, identity and customer flags, and sends test messages,
 * settings, SSH starts and file uploads. Each call builds a byte payload, wraps it with
 * CreateRequest or CreateRequestsRange using a command number and a target (BNK, FAULTMSG, HAZARD,
 * REMOTE_COM, TRIGLOG, PLANTCTR, PLANTPAR), and sends it through AcquireResponsesAsync. Replies
 * are parsed by a running offset idx passed by ref to TypeConverter and the base readers, so each
 * read must follow the byte layout of the reply. Ranged reads call CheckErrorCode and then
 * UpdateRange, which consumes the block header and updates the shared Range that drives the entry
 * loops. Uploads send a start request first, then stream the file in numbered blocks to the
 * process id the server returns.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.IO;

using MELTELIO.SCADA.RemoteCom.Dto;

using MELTELIO.SCADA.Commons.Enum;

using EnumOperatingSystem = MELTELIO.SCADA.RemoteCom.Dto.OperatingSystem;

namespace MELTELIO.SCADA.RemoteCom.Service
{
    public partial class CommunicationSuper : CommunicationExtended
    {
        /// <summary>
        /// Maps each control type to a version suffix per byte value, so for Cu64 the byte 3 maps
        /// to ".01" and for Cu2500 it maps to " Release".
        /// </summary>
        private Dictionary<ControlType, Dictionary<byte, string>> _deviceSoftwareVersionTypes = new Dictionary<ControlType, Dictionary<byte, string>>()
        {
            { ControlType.Cu64, new Dictionary<byte, string> { { 1, " Alpha" }, { 2, " Beta" }, { 3, ".01" } } },
            { ControlType.Cu2500, new Dictionary<byte, string> { { 1, " Alpha" }, { 2, " Beta" }, { 3, " Release" } } }
        };

        /// <summary>
        /// Holds a byte value for each event type and interval; only TURB and TOWLUM are listed,
        /// each with a Day and a Year entry.
        /// </summary>
        [SuppressMessage("Complexity", "RECS0094:Collection initializer can be simplified", Justification = "<Pending>")]
        private readonly Dictionary<EventType, Dictionary<Intervals, byte>> _eventStatisticMapping = new Dictionary<EventType, Dictionary<Intervals, byte>>() {
            { EventType.TURB, new Dictionary<Intervals, byte>(){
                    { Intervals.Day, 143 },
                    { Intervals.Year, 144 }
                }
            },
            { EventType.TOWLUM, new Dictionary<Intervals, byte>(){
                    { Intervals.Day, 145 },
                    { Intervals.Year, 146 }
                }
            },
        };

        /// <summary>
        /// Adds no state of its own and passes every argument to the base constructor.
        /// </summary>
        public CommunicationSuper(uint idSite, IEnumerable<Signal> signals, IConfiguration configuration)
            : base(idSite, signals, configuration)
        {
        }

        /// <summary>
        /// Reads bank states block by block; the Esld and protocol 1.74 check appears twice and
        /// both copies must agree, because the request option and the extra UTC field in each entry
        /// go together.
        /// </summary>
        public async Task<IEnumerable<BnkState>> AcquireBnkStatesAsync(Range range)
        {
            var result = new List<BnkState>();

            var optionals = new List<byte>();
            // The optional byte 1 is sent only for an Esld server at protocol 1.74 or later; on
            // other servers the optionals list stays empty.
            if (Server.OperatingSystem == EnumOperatingSystem.Esld && VersionProtocol >= new Version(1, 74))
            {
                optionals.Add(1);
            }
            // isUsedCntBlocksTotal here pairs with isCntBlocksTotalUsed in the UpdateRange call
            // below, so both sides treat the total block count the same way.
            var responses = await AcquireResponsesAsync(CreateRequestsRange(range, 131, BNK, isUsedCntBlocksTotal: true, optionals: optionals));
            foreach (var response in responses)
            {
                var idx = 0;
                CheckErrorCode(response, idx);
                // UpdateRange reads the block header, moves idx past it and sets
                // range.CntEntriesPerBlockResponse, which bounds the loop below.
                UpdateRange(range, response, ref idx, isCntEntriesPerBlockUnused: true, isMaxBlockIndex0: false, isCntBlocksTotalUsed: true);
                // The count field is skipped and not used; the entry loop trusts the value
                // UpdateRange stored in the range.
                idx += 2; // NUMBER OF BNKs

                // Each entry is a date-time, a status byte, an error byte and a fixed 81-byte
                // text, so idx moves by the same amount for every entry.
                for (ushort idxEntry = 0; idxEntry < range.CntEntriesPerBlockResponse; idxEntry++)
                {
                    var bnkState = new BnkState
                    {
                        DateTime = ToDateTime(response, ref idx),
                        Status = TypeConverter.ToByte(response, ref idx),
                        Error = TypeConverter.ToByte(response, ref idx),
                        Text = TypeConverter.ToString(response, ref idx, 81)
                    };
                    result.Add(bnkState);

                    if (Server.OperatingSystem == EnumOperatingSystem.Esld && VersionProtocol >= new Version(1, 74))
                    {
                        // The UTC time comes after the text in each entry and is built from the
                        // local DateTime just read.
                        bnkState.DateTimeUtc = GetDateTimeUtc(response, ref idx, bnkState.DateTime);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The blocked address is sent as a TypeConverter string; First only waits for one reply
        /// and throws if none arrives, and the reply is not checked further.
        /// </summary>
        public async Task DeleteIpBlockedBnkAsync(string ipAddressBlocked)
        {
            var data = new List<byte>();
            data.AddRange(TypeConverter.GetBytes(ipAddressBlocked, 0));
            (await AcquireResponsesAsync(CreateRequest(data, 199, BNK))).First();
        }

        /// <summary>
        /// Payload is the BitConverter bytes of CntSecondsUntilSend followed by a "host:port"
        /// string, for example host "srv" and port 25 give "srv:25".
        /// </summary>
        public async Task SendTestMessage(TestMessage testMessage)
        {
            var data = new List<byte>();
            data.AddRange(BitConverter.GetBytes(testMessage.CntSecondsUntilSend));

            var nameAndPort = string.Format("{0}:{1}", testMessage.NameHost, testMessage.Port);
            data.AddRange(TypeConverter.GetBytes(nameAndPort, 0));

            (await AcquireResponsesAsync(CreateRequest(data, 48, FAULTMSG))).First();
        }

        public async Task<IEnumerable<Message>> AcquireMessagesAsync(Range range)
        {
            // Changes the caller's range before the requests are built: block index 0 becomes 1
            // and CntBlocksTotal grows by one, so IdxBlock 0 with CntBlocksTotal 10 is requested
            // as block 1 with total 11.
            if (range.IdxBlock == 0)
            {
                range.IdxBlock = 1;
            }
            range.CntBlocksTotal++;
            var result = new List<Message>();

            var responses = await AcquireResponsesAsync(CreateRequestsRange(range, 147, FAULTMSG));
            foreach (var response in responses)
            {
                var idx = 0;
                CheckErrorCode(response, idx);
                // All three UpdateRange flags are false here, unlike the bank and event reads.
                UpdateRange(range, response, ref idx, false, false, false);
                // Exactly one message is read per response block, unlike the other range reads,
                // which loop over CntEntriesPerBlockResponse; the block that ends the read holds none.
                if (range.CntEntriesPerBlockResponse == 0)
                {
                    continue;
                }
                // The date-time and device id are read first, and the status fields after them, to
                // match the order of the reply bytes.
                var message = new Message()
                {
                    Event = new Event()
                    {
                        DateTime = ToDateTime(response, ref idx)
                    },
                    IdDevice = TypeConverter.ToByte(response, ref idx)
                };
                result.Add(message);

                // The four 16-bit status and info values are read back to back in this order
                // before the two flag bytes.
                message.Event.StatusMain = TypeConverter.ToUInt16(response, ref idx, false);
                message.Event.StatusAdditional = TypeConverter.ToUInt16(response, ref idx, false);
                message.Event.InfoMain = TypeConverter.ToUInt16(response, ref idx, false);
                message.Event.InfoAdditional = TypeConverter.ToUInt16(response, ref idx, false);
                message.Event.IsErrorMsg = TypeConverter.ToBool(response, ref idx);
                message.Event.IsWarnMsg = TypeConverter.ToBool(response, ref idx);
                // The text field is a fixed 200 bytes and is trimmed; the three telephone flags
                // and the active flag follow it.
                message.Text = TypeConverter.ToString(response, ref idx, 200).Trim();
                message.IsTelephoneNumber1 = TypeConverter.ToBool(response, ref idx);
                message.IsTelephoneNumber2 = TypeConverter.ToBool(response, ref idx);
                message.IsTelephoneNumber3 = TypeConverter.ToBool(response, ref idx);
                message.IsActive = TypeConverter.ToBool(response, ref idx);
            }

            return result;
        }

        /// <summary>
        /// Sends one request and expects exactly three fixed-size settings in the reply.
        /// </summary>
        public async Task<List<MsgTxSetting>> AcquireMsgTxSettingsAsync()
        {
            var result = new List<MsgTxSetting>();

            var response = (await AcquireResponsesAsync(CreateRequest(151, FAULTMSG))).First();
            // Parsing starts at offset 0 without a CheckErrorCode call; each setting takes 56
            // bytes (four single bytes plus two 26-byte strings), so three settings take 168
            // bytes.
            var idx = 0;
            for (int i = 0; i < 3; i++)
            {
                result.Add(new MsgTxSetting
                {
                    Id = (byte)i,
                    Level = TypeConverter.ToByte(response, ref idx),
                    AutomTestMsgDayInterval = TypeConverter.ToByte(response, ref idx),
                    ModemId1 = TypeConverter.ToByte(response, ref idx),
                    Connection1 = TypeConverter.ToString(response, ref idx, 26),
                    ModemId2 = TypeConverter.ToByte(response, ref idx),
                    Connection2 = TypeConverter.ToString(response, ref idx, 26)
                });
            }
            return result;
        }
        /// <summary>
        /// Reads SCADA events by range; each entry is a 32-bit index, a date-time, four 16-bit
        /// status and info values and three flag bytes.
        /// </summary>
        public async Task<IEnumerable<EventScada>> AcquireEventsScadaAsync(Range range)
        {
            var result = new List<EventScada>();

            var responses = await AcquireResponsesAsync(CreateRequestsRange(range, 159, FAULTMSG, isUsedCntBlocksTotal: true));
            foreach (var response in responses)
            {
                var idx = 0;
                CheckErrorCode(response, idx);
                // Only the third flag is set, so the total block count is used, matching
                // isUsedCntBlocksTotal in the request.
                UpdateRange(range, response, ref idx, false, false, true);
                for (ushort i = 0; i < range.CntEntriesPerBlockResponse; i++)
                {
                    result.Add(new EventScada()
                    {
                        Index = TypeConverter.ToUInt32(response, ref idx, false),
                        DateTime = ToDateTime(response, ref idx),
                        StatusMain = TypeConverter.ToUInt16(response, ref idx, false),
                        StatusAdditional = TypeConverter.ToUInt16(response, ref idx, false),
                        InfoMain = TypeConverter.ToUInt16(response, ref idx, false),
                        InfoAdditional = TypeConverter.ToUInt16(response, ref idx, false),
                        IsErrorMsg = TypeConverter.ToBool(response, ref idx),
                        IsWarnMsg = TypeConverter.ToBool(response, ref idx),
                        IsActive = TypeConverter.ToBool(response, ref idx),
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Reads navigation light entries by range; part of each entry is stored directly on the
        /// entry and part on its NavLightCtrl.
        /// </summary>
        public async Task<IEnumerable<NavigationLight>> AcquireNavigationLights(Range range)
        {
            var result = new List<NavigationLight>();

            var responses = await AcquireResponsesAsync(CreateRequestsRange(range, 170, HAZARD, isUsedCntBlocksTotal: true));
            foreach (var response in responses)
            {
                var idx = 0;
                CheckErrorCode(response, idx);
                UpdateRange(range, response, ref idx, true, false, true);
                // Skips two bytes after the header before the first entry.
                idx += 2;
                for (ushort i = 0; i < range.CntEntriesPerBlockResponse; i++)
                {
                    var navigationLight = new NavigationLight()
                    {
                        IdDevice = TypeConverter.ToByte(response, ref idx),
                        IsValueInit = TypeConverter.ToBool(response, ref idx),
                        IlluminationInst = TypeConverter.ToByte(response, ref idx),
                        IlluminationQual = TypeConverter.ToByte(response, ref idx)
                    };
                    // The entry is added first; the following reads keep filling the same object.
                    result.Add(navigationLight);
                    navigationLight.NavLightCtrl.BitMaskNavLightCtrlIllum = TypeConverter.ToByte(response, ref idx);

                    navigationLight.IlluminationErrorCnt = TypeConverter.ToByte(response, ref idx);

                    navigationLight.VisibilityInst = TypeConverter.ToByte(response, ref idx);
                    navigationLight.VisibilityQual = TypeConverter.ToByte(response, ref idx);
                    navigationLight.NavLightCtrl.BitMaskNavLightCtrlVisibility = TypeConverter.ToByte(response, ref idx);

                    navigationLight.VisibilitySampleCnt = TypeConverter.ToByte(response, ref idx);
                    // Skips six bytes in each entry before the two control averages and the
                    // visibility value.
                    idx += 6;
                    navigationLight.NavLightCtrl.IlluminationAvg = TypeConverter.ToDouble(response, ref idx);
                    navigationLight.NavLightCtrl.VisibilityAvg = TypeConverter.ToDouble(response, ref idx);

                    navigationLight.VisibilityValue = TypeConverter.ToDouble(response, ref idx);
                }
            }

            return result;
        }
        /// <summary>
        /// Reads the current control settings as two bitmask bytes and two doubles, the same order
        /// the manual test request uses after its cycle count.
        /// </summary>
        public async Task<NavigationLightCtrl> AcquireNavigationLightCtrl()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(171, HAZARD))).First();

            var idx = 0;
            CheckErrorCode(response, idx);

            return new NavigationLightCtrl()
            {
                BitMaskNavLightCtrlIllum = TypeConverter.ToByte(response, ref idx),
                BitMaskNavLightCtrlVisibility = TypeConverter.ToByte(response, ref idx),
                IlluminationAvg = TypeConverter.ToDouble(response, ref idx),
                VisibilityAvg = TypeConverter.ToDouble(response, ref idx)
            };
        }

        /// <summary>
        /// Sends command 172 with no payload and only checks the reply for an error code.
        /// </summary>
        public async Task ConfigureAutoObstructionLight()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(172, HAZARD))).First();

            var idx = 0;
            CheckErrorCode(response, idx);
        }

        public async Task ExecuteNavigationLightManualTest(NavigationLightManualTest navigationLightManualTest)
        {
            // Request layout is the cycle count byte, the illumination bitmask byte and the
            // visibility bitmask byte, followed by the two averages.
            var request = new List<byte> {
                navigationLightManualTest.CountCycles,
                navigationLightManualTest.BitMaskNavLightCtrlIllum,
                navigationLightManualTest.BitMaskNavLightCtrlVisibility
            };
            request.AddRange(BitConverter.GetBytes(navigationLightManualTest.IlluminationAvg));
            request.AddRange(BitConverter.GetBytes(navigationLightManualTest.VisibilityAvg));

            // Like the other single calls, only the error code of the reply is checked.
            var response = (await AcquireResponsesAsync(CreateRequest(request, 185, HAZARD))).First();

            var idx = 0;
            CheckErrorCode(response, idx);
        }

        public async Task<Version> AcquireVersionBusComAsync()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(88, REMOTE_COM))).First();
            var idx = 0;
            CheckErrorCode(response, idx);
            // The bus version is parsed by ToVersion4, unlike the trigger logger below which uses
            // ToVersion.
            return CommunicationProtocol.ToVersion4(response, ref idx);
        }

        public async Task<Version> AcquireVersionTriggerLoggerAsync()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(167, TRIGLOG))).First();
            var idx = 0;
            CheckErrorCode(response, idx);
            return CommunicationProtocol.ToVersion(response, ref idx);
        }

        public async Task<DateTime?> AcquireDateTimeUsersLastUpdate()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(180, REMOTE_COM))).First();
            var idx = 0;
            CheckErrorCode(response, idx);
            // Returns whatever ToDateTime yields for the bytes after the error code.
            return ToDateTime(response, ref idx);
        }

        /// <summary>
        /// Builds one request per signal name and sends them together; the returned ids follow the
        /// order of the responses.
        /// </summary>
        public async Task<List<uint>> AcquireIdsSignalAsync(IEnumerable<string> namesSignal)
        {
            var idsSignal = new List<uint>();

            var requests = new List<List<byte>>();

            foreach (var nameSignal in namesSignal)
            {
                var data = new List<byte>();
                data.AddRange(TypeConverter.GetBytes(nameSignal, 0));
                requests.Add(CreateRequest(data, 9, REMOTE_COM));
            }

            var responses = await AcquireResponsesAsync(requests);
            foreach (var response in responses)
            {
                var idx = 0;
                // Each reply is read as a 32-bit id from offset 0 with no CheckErrorCode call.
                idsSignal.Add(TypeConverter.ToUInt32(response, ref idx, false));
            }

            return idsSignal;
        }

        public async Task EditCfgDateTimeAsync(CfgDateTime cfgDateTime)
        {
            var data = new List<byte>();
            // DateTime.Value throws InvalidOperationException when the setting holds no date; the
            // value is encoded at second resolution.
            data.AddRange(GetBytes(cfgDateTime.DateTime.Value, Intervals.Second));

            var response = (await AcquireResponsesAsync(CreateRequest(data, 14, REMOTE_COM))).First();
            var idx = 0;
            CheckErrorCode(response, idx);
        }

        public async Task<string> AcquireNameAsync()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(63, REMOTE_COM))).First();
            var idx = 0;
            CheckErrorCode(response, idx);
            // The name is read with TypeConverter's default length, unlike the fixed-length
            // strings elsewhere.
            return TypeConverter.ToString(response, ref idx);
        }

        public async Task<uint?> AcquireIdAsync()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(27, REMOTE_COM))).First();
            var idx = 0;
            CheckErrorCode(response, idx);
            return TypeConverter.ToUInt32(response, ref idx, false);
        }

        /// <summary>
        /// Sends countBytes zero bytes as padding, with an empty payload by default; a negative
        /// count makes the array creation throw OverflowException.
        /// </summary>
        public async Task KeepAliveAsync(int countBytes = 0)
        {
            (await AcquireResponsesAsync(CreateRequest(new byte[countBytes], 28, REMOTE_COM))).First();
        }

        public async Task UpdloadFileAsync(string pathFile, string pathDirectoryRemote, ushort cntBytesBlock = ushort.MaxValue - 1, bool isOverwrite = false)
        {
            // Opens the file for async reading with a 128 KiB buffer and lets other readers share
            // it.
            using (var stream = new FileStream(pathFile, FileMode.Open, FileAccess.Read, FileShare.Read, 131072, true))
            {
                // The file length is cast to uint, so lengths above uint.MaxValue are truncated
                // before they are sent as the total.
                await UpdloadFileAsync(stream, (uint)new System.IO.FileInfo(pathFile).Length, Path.GetFileName(pathFile), pathDirectoryRemote, cntBytesBlock, isOverwrite);
            }
        }

        public async Task UpdloadFileAsync(Stream streamUpload, uint cntBytesTotal, string fileNameRemote, string pathDirectoryRemote, ushort cntBytesBlock = ushort.MaxValue - 1, bool isOverwrite = false)
        {
            // An odd block size throws before any request is sent; the default of 65534 is even.
            if (cntBytesBlock % 2 != 0)
            {
                throw new InvalidOperationException("The count of bytes for the block must be a multiple of 2 as the SCADA server has a bug");
            }

            // Start payload is a zero byte, the block size, the total size, two zero ushorts, the
            // remote directory and the file name.
            var data = new List<byte> { 0 };
            data.AddRange(BitConverter.GetBytes(cntBytesBlock));
            data.AddRange(BitConverter.GetBytes(cntBytesTotal));
            data.AddRange(BitConverter.GetBytes((ushort)0));
            data.AddRange(BitConverter.GetBytes((ushort)0));
            // Backslashes in the remote directory are turned into forward slashes, so "a\b" is
            // sent as "a/b".
            data.AddRange(TypeConverter.GetBytes(pathDirectoryRemote.Replace("\\", "/"), 0));
            data.AddRange(TypeConverter.GetBytes(fileNameRemote, 0));

            // isOverwrite chooses command 57; otherwise command 87 starts the upload.
            byte idCmd = isOverwrite ? (byte)(57) : (byte)(87);
            var responseInit = (await AcquireResponsesAsync(CreateRequest(data, idCmd, REMOTE_COM))).First();
            var idx = 0;
            CheckErrorCode(responseInit, idx);

            // The block size, file size and process id used for the transfer come from this reply,
            // not from the caller's arguments.
            var metaDataFile = GetMetaDataFileUpload(responseInit);
            await ExecuteUploadAsync(streamUpload, metaDataFile);
        }

        private async Task ExecuteUploadAsync(Stream streamUpload, MetaDataFile metaDataFile)
        {
            // Rounds up to whole blocks: 100000 bytes in 65534-byte blocks give 1 block plus a
            // remainder of 34466, so 2 blocks.
            var cntBlocks = (metaDataFile.CntBytesFile / metaDataFile.CntBytesBlock);
            if (metaDataFile.CntBytesFile % metaDataFile.CntBytesBlock > 0)
            {
                cntBlocks++;
            }

            for (uint idxBlockReq = 0; idxBlockReq < cntBlocks; idxBlockReq++)
            {
                var buffer = new byte[metaDataFile.CntBytesBlock];
                var countBytes = 0;
                int countBytesRead;
                // ReadAsync may return fewer bytes than asked, so reading repeats until the block
                // is full or the stream returns 0 at its end.
                do
                {
                    countBytesRead = await streamUpload.ReadAsync(buffer, countBytes, buffer.Length - countBytes);
                    countBytes += countBytesRead;
                } while (countBytesRead != 0 && countBytes != metaDataFile.CntBytesBlock);

                var data = new List<byte>();
                data.AddRange(BitConverter.GetBytes(idxBlockReq));
                // The flag byte is 1 when the block holds fewer bytes than the block size,
                // otherwise 0.
                data.Add((byte)(countBytes < metaDataFile.CntBytesBlock ? 1 : 0));
                // Only the bytes actually read are sent, so a short final block is not padded.
                data.AddRange(buffer.Take(countBytes));

                // Block requests go to the process id from the start reply instead of a fixed
                // target.
                var responseBlock = (await AcquireResponsesAsync(CreateRequest(data, 56, metaDataFile.IdProcess))).First();

                var idx = 0;
                CheckErrorCode(responseBlock, idx);

                // The server echoes the block index; a mismatch throws and stops the upload,
                // leaving later blocks unsent.
                var idxBlockRes = TypeConverter.ToUInt32(responseBlock, ref idx, false);
                if (idxBlockRes != idxBlockReq)
                {
                    throw new InvalidOperationException($"The block index of the response is invalid. block index response: {idxBlockRes} block index request: {idxBlockReq}");
                }
            }
        }

        /// <summary>
        /// The protocol version comes from the caller rather than VersionProtocol; below 1.65 only
        /// the duration is sent and the tunnel flag is left out.
        /// </summary>
        public async Task<string> StartSsh(Version versionProtocol, ushort secondsDuration, bool isSshTunnel)
        {
            var data = new List<byte>();
            data.AddRange(BitConverter.GetBytes(secondsDuration));
            if (versionProtocol >= new Version(1, 65))
            {
                data.Add(isSshTunnel ? (byte)(1) : (byte)(0));
            }

            var response = (await AcquireResponsesAsync(CreateRequest(data, 128, REMOTE_COM))).First();
            var idx = 0;
            // The reply string is read from offset 0 with no error-code check.
            return TypeConverter.ToString(response, ref idx);
        }

        public async Task<string> AcquireUniversallyUniqueIdentifierAsync()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(165, REMOTE_COM))).First();
            var idx = 0;
            CheckErrorCode(response, idx);
            // The identifier is a fixed 51-byte string, trimmed; ?. passes on a null from
            // ToString.
            return TypeConverter.ToString(response, ref idx, 51)?.Trim();
        }

        public async Task<bool> AcquireStartStopCustomerAsync()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(59, PLANTCTR))).First();

            var idx = 0;
            // Like the other customer flags below, the first byte of the reply is read as a bool
            // with no error-code check.
            return TypeConverter.ToBool(response, ref idx);
        }

        public async Task<bool> AcquireResetCustomerAsync()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(42, PLANTCTR))).First();

            var idx = 0;
            return TypeConverter.ToBool(response, ref idx);
        }

        public async Task<bool> AcquireSetParameterCustomerAsync()
        {
            // This flag uses target PLANTPAR, while the other three customer flags use PLANTCTR.
            var response = (await AcquireResponsesAsync(CreateRequest(138, PLANTPAR))).First();

            var idx = 0;
            return TypeConverter.ToBool(response, ref idx);
        }

        public async Task<bool> AcquireSetParameterPowerCustomerAsync()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(187, PLANTCTR))).First();

            var idx = 0;
            return TypeConverter.ToBool(response, ref idx);
        }
    }
}
