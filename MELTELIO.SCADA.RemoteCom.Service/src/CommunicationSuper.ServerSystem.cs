/*
 * Queries a remote server over a byte-oriented protocol for module status, storage allocation,
 * plant availability, event statistics, GPS, UPS, battery-protection ids and program logs, and
 * sends logout, shutdown and GPS reset commands. Each method builds one or more requests with
 * CreateRequest or CreateRequestsRange from a command code and a protocol constant, awaits
 * AcquireResponsesAsync, and then decodes the returned byte arrays. Decoding walks each response
 * with a single int index that the TypeConverter helpers advance by ref, so the order of reads and
 * explicit skips must match the wire layout exactly. Object initializers are evaluated top to
 * bottom, so their property order is part of that layout.
 */
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static MELTELIO.SCADA.RemoteCom.Service.CommunicationProtocol;
using static MELTELIO.SCADA.RemoteCom.Service.TypeConverter;

namespace MELTELIO.SCADA.RemoteCom.Service
{
    public partial class CommunicationSuper : CommunicationExtended
    {
        /// <summary>
        /// Sends command 92 on BUSKOM and decodes one response holding a fixed series of 16 module
        /// records; First throws if no response arrives.
        /// </summary>
        public async Task<List<EksModul>> AcquireEksModulesAsync()
        {
            var eksModules = new List<EksModul>();

            var response = (await AcquireResponsesAsync(CreateRequest(92, BUSKOM))).First();

            int index = 0;

            // Each pass consumes one complete record, so index enters the next pass at the start
            // of the following record; Id is the loop counter plus one, giving ids 1 to 16.
            for (byte i = 0; i < 16; i++)
            {
                var eksModul = new EksModul
                {
                    Id = (byte)(i + 1),
                    State = ToBool(response, ref index),
                    GlobState = ToBool(response, ref index),
                    UpsState = ToBool(response, ref index),
                    Rs232State = ToBool(response, ref index),
                    PofState = ToBool(response, ref index),
                    EksBusState = ToBool(response, ref index),
                    Module1AState = ToByte(response, ref index),
                    Module1BState = ToByte(response, ref index),
                    Module2AState = ToByte(response, ref index),
                    Module2BState = ToByte(response, ref index),
                    Module3AState = ToByte(response, ref index),
                    Module3BState = ToByte(response, ref index),
                    MsgCnt = ToByte(response, ref index),
                    LastMsgHour = ToByte(response, ref index),
                };

                eksModules.Add(eksModul);

                // Skips two bytes between LastMsgHour and the software version; removing this
                // shifts both versions and the serial number.
                index += 2;

                eksModul.SoftwareVersion = ToVersion(response, ref index);
                eksModul.HardwareVersion = ToVersion(response, ref index);

                var serialnumber = ToUInt32(response, ref index);

                // A zero serial number is not assigned, so that property keeps its default instead
                // of holding 0.
                if (serialnumber != 0)
                    eksModul.Serialnumber = serialnumber;
            }

            return eksModules;
        }

        /// <summary>
        /// Command 92 again, but on REMOTE_COM, where the response is six consecutive UInt32 values
        /// read as total/free pairs for Hd1, Hd2 and Xms.
        /// </summary>
        public async Task<Allocation> AcquireAllocationAsync()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(92, REMOTE_COM))).First();

            int index = 0;

            return new Allocation
            {
                Hd1TotalCnt = ToUInt32(response, ref index),
                Hd1FreeCnt = ToUInt32(response, ref index),
                Hd2TotalCnt = ToUInt32(response, ref index),
                Hd2FreeCnt = ToUInt32(response, ref index),
                XmsTotalCnt = ToUInt32(response, ref index),
                XmsFreeCnt = ToUInt32(response, ref index),
            };
        }

        public async Task LogoutUser(byte addressLogin)
        {
            // The payload is the single login address byte; the response is used only for
            // CheckErrorCode, and nothing is returned.
            var response = (await AcquireResponsesAsync(CreateRequest(new byte[] { addressLogin }, 93, REMOTE_COM))).First();

            CheckErrorCode(response);
        }

        public async Task ShutDown()
        {
            (await AcquireResponsesAsync(CreateRequest(99, REMOTE_COM))).First();
        }

        public async Task<AvailabilityCurrent> AcquireAvailabilitiesCurrentLegacy(byte idPlant)
        {
            // Wraps the one plant id in an array, calls the list overload and returns its only
            // element.
            return (await AcquireAvailabilitiesCurrentLegacy(new[] { idPlant })).First();
        }

        public async Task<List<AvailabilityCurrent>> AcquireAvailabilitiesCurrentLegacy(IEnumerable<byte> idsPlant)
        {
            var availabilities = new List<AvailabilityCurrent>();

            // Builds one command-36 AVAIL request per plant id, each with that id as its one-byte
            // payload, so an empty id sequence produces no requests.
            var requests = idsPlant.Select(idPlant => new List<byte> { idPlant }).Select(bytes => CreateRequest(bytes, 36, AVAIL)).ToList();
            var responses = await AcquireResponsesAsync(requests);

            for (var i = 0; i < responses.Count; i++)
            {
                var response = responses[i];

                int index = 0;

                // The first byte of each response is skipped and never decoded.
                index++;

                // The initializer reads status bytes, a start date and then five time lists
                // (absolute, year, month, day, hour); their order here is their order in the
                // response.
                availabilities.Add(new AvailabilityCurrent
                {
                    Status = ToByte(response, ref index),
                    StatusMemoryT5 = ToByte(response, ref index),
                    StatusMemoryService = ToByte(response, ref index),
                    IsStatusUnkown = ToBool(response, ref index),
                    StackingCntT5 = ToByte(response, ref index),
                    DateTimeStart = ToDate2(response, ref index),
                    SecondsTTimeAbsolut = ToSecondsTTimes(response, ref index),
                    SecondsTTimes = new Dictionary<Intervals, List<uint>>
                    {
                        {
                            Intervals.Year,
                            ToSecondsTTimes(response, ref index)
                        },
                        {
                            Intervals.Month,
                            ToSecondsTTimes(response, ref index)
                        },
                        {
                            Intervals.Day,
                            ToSecondsTTimes(response, ref index)
                        },
                        {
                            Intervals.Hour,
                            ToSecondsTTimes(response, ref index)
                        }
                    }
                });
            }

            return availabilities;
        }

        public async Task<AvailabilityCurrent> AcquireAvailabilitiesCurrent(byte idPlant)
        {
            return (await AcquireAvailabilitiesCurrent(new[] { idPlant })).First();
        }

        public async Task<List<AvailabilityCurrent>> AcquireAvailabilitiesCurrent(IEnumerable<byte> idsPlant)
        {
            var availabilities = new List<AvailabilityCurrent>();

            // Command 37 returns the same first part as command 36 plus an extended section,
            // decoded below.
            var requests = idsPlant.Select(idPlant => new List<byte> { idPlant }).Select(bytes => CreateRequest(bytes, 37, AVAIL)).ToList();
            var responses = await AcquireResponsesAsync(requests);

            for (var i = 0; i < responses.Count; i++)
            {
                var response = responses[i];

                int index = 0;

                index++;

                var availabilityCurrent = new AvailabilityCurrent
                {
                    Status = ToByte(response, ref index),
                    StatusMemoryT5 = ToByte(response, ref index),
                    StatusMemoryService = ToByte(response, ref index),
                    IsStatusUnkown = ToBool(response, ref index),
                    StackingCntT5 = ToByte(response, ref index),
                    DateTimeStart = ToDate2(response, ref index),
                    SecondsTTimeAbsolut = ToSecondsTTimes(response, ref index),
                    SecondsTTimes = new Dictionary<Intervals, List<uint>>
                    {
                        {
                            Intervals.Year,
                            ToSecondsTTimes(response, ref index)
                        },
                        {
                            Intervals.Month,
                            ToSecondsTTimes(response, ref index)
                        },
                        {
                            Intervals.Day,
                            ToSecondsTTimes(response, ref index)
                        },
                        {
                            Intervals.Hour,
                            ToSecondsTTimes(response, ref index)
                        }
                    }
                };
                
                // The extended section repeats the five lists in the same absolute, year, month,
                // day, hour order and is read with the count argument 3; each set is appended, so
                // every list ends up holding its first-part values followed by its extended
                // values.
                availabilityCurrent.SecondsTTimeAbsolut.AddRange(ToSecondsTTimes(response, ref index, 3));
                availabilityCurrent.SecondsTTimes[Intervals.Year].AddRange(ToSecondsTTimes(response, ref index, 3));
                availabilityCurrent.SecondsTTimes[Intervals.Month].AddRange(ToSecondsTTimes(response, ref index, 3));
                availabilityCurrent.SecondsTTimes[Intervals.Day].AddRange(ToSecondsTTimes(response, ref index, 3));
                availabilityCurrent.SecondsTTimes[Intervals.Hour].AddRange(ToSecondsTTimes(response, ref index, 3));

                availabilities.Add(availabilityCurrent);
            }

            return availabilities;
        }

        public async Task<IEnumerable<EventStatistic>> AcquireEventStatisticAsync(Range range, byte idDevice, EventType eventType, Intervals interval, DateTime dateTime)
        {
            var eventStatistics = new Dictionary<ushort, Dictionary<ushort, EventStatistic>>();

            // Resolves the request configuration id from the event type and then the interval; any
            // pair missing from either mapping level throws ArgumentException before anything is
            // sent.
            if (!_eventStatisticMapping.TryGetValue(eventType, out var mapping) || !mapping.TryGetValue(interval, out var idIntervalConfiguration))
                throw new ArgumentException("The combination of event type and interval is not supported.");

            // The request id is four bytes: device id, the year as two bytes in BitConverter's
            // platform byte order, and the month.
            var id = new List<byte>
            {
                idDevice,
            };

            id.AddRange(BitConverter.GetBytes((ushort)dateTime.Year));
            id.Add((byte)dateTime.Month);

            var requests = CreateRequestsRange(range, idIntervalConfiguration, PSTCAL, id, null, false, true, false, null);
            var responses = await AcquireResponsesAsync(requests);

            // Responses from several range blocks are merged into one result.
            foreach (var response in responses)
            {
                int index = 0;

                // The error code is checked at offset 0 and then skipped; UpdateRange reads the
                // block header through the shared index, and CntEntriesPerBlockResponse is read
                // after it, so the loop below uses each block's own count.
                CheckErrorCode(response, index);

                index++;

                UpdateRange(range, response, ref index, false, false, true);

                for (int i = 0; i < range.CntEntriesPerBlockResponse; i++)
                {
                    // Each entry starts with five bytes that are skipped, followed by the main and
                    // additional event ids.
                    index += 5;

                    var eventMain = ToUInt16(response, ref index);
                    var eventId = ToUInt16(response, ref index);

                    // Statistics are grouped by main event and then by additional id, so entries
                    // with the same pair, whether in one block or across blocks, update one shared
                    // EventStatistic.
                    if (!eventStatistics.TryGetValue(eventMain, out var eventStatisticSub))
                    {
                        eventStatisticSub = new Dictionary<ushort, EventStatistic>();
                        eventStatistics[eventMain] = eventStatisticSub;
                    }

                    if (!eventStatisticSub.TryGetValue(eventId, out var eventStatistic))
                    {
                        eventStatistic = new EventStatistic
                        {
                            EventMain = eventMain,
                            EventAdditional = eventId,
                        };

                        eventStatisticSub[eventId] = eventStatistic;
                    }

                    // The flag decides which count and duration pair the two UInt32 values fill;
                    // they are assigned, not summed, so a later entry with the same ids and flag
                    // replaces the earlier values.
                    if (ToBool(response, ref index))
                    {
                        eventStatistic.CountWarningError = ToUInt32(response, ref index);
                        eventStatistic.TimeSpanWarningError = TimeSpan.FromSeconds(ToUInt32(response, ref index));
                    }
                    else
                    {
                        eventStatistic.CountNoWarningError = ToUInt32(response, ref index);
                        eventStatistic.TimeSpanNoWarningError = TimeSpan.FromSeconds(ToUInt32(response, ref index));
                    }

                    // Skips four trailing bytes so index lands on the next entry.
                    index += 4;
                }
            }

            // Flattens the nested dictionaries into a single sequence of statistics.
            return eventStatistics.Values.SelectMany(item => item.Values);
        }

        public async Task<Gps> AcquireGpsAsync()
        {
            var gps = new Gps();

            var response = (await AcquireResponsesAsync(CreateRequest(152, GPS))).First();

            int index = 0;

            // Arguments are evaluated left to right, so the signed hours byte is read before the
            // minutes byte; for example -5 and 30 give TimeSpan(-5, 30, 0), which is -4:30,
            // because the minutes are not negated.
            gps.TimeSpanDiffUtcLocalWinterTime = new TimeSpan(ToSByte(response, ref index), ToByte(response, ref index), 0);

            // Reads week, day of week, month and hour through the captured response and index, so
            // each call advances the shared index by four reads.
            TimeChange Create(byte[] b, ref int i) => new TimeChange { Week = ToByte(response, ref index), DayOfWeek = ToByte(response, ref index), Month = ToByte(response, ref index), Hour = ToByte(response, ref index) };

            gps.TimeChangeSummerTime = Create(response, ref index);
            gps.TimeChangeWinterTime = Create(response, ref index);
            gps.SatelliteCnt = ToByte(response, ref index);

            // Six satellite slots are always read, whatever SatelliteCnt says, which keeps the
            // layout fixed.
            for (byte i = 0; i < 6; i++)
                gps.Satellites.Add(new Satellite { Id = ToByte(response, ref index), RelSnr = ToByte(response, ref index) });

            gps.GpsEvalModus = ToByte(response, ref index);
            gps.GpsTimeSync = ToByte(response, ref index);
            // IsUTCTime is the negation of the flag as sent.
            gps.IsUTCTime = !ToBool(response, ref index);
            gps.DayOfWeek = ToByte(response, ref index);
            gps.DateTime = ToDateTime(response, ref index);
            gps.GpsTimeModus = ToByte(response, ref index);
            // Longitude is read before latitude; the characters passed to ToCoordinate differ per
            // axis.
            gps.Wgs84Pos = new Wgs84Pos
            {
                Longitude = ToCoordinate(response, ref index, 'E'),
                Latitude = ToCoordinate(response, ref index, 'N'),
            };
            gps.GpsStatus = ToByte(response, ref index);
            gps.TimeDiff = ToInt16(response, ref index);

            return gps;
        }

        public async Task ResetGpsAsync()
        {
            // Command 153 on GPS; the reply is used only for CheckErrorCode.
            var response = (await AcquireResponsesAsync(CreateRequest(153, GPS))).First();

            CheckErrorCode(response);
        }

        public async Task<string> AcquireVersionFirmwareGpsAsync()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(154, GPS))).First();

            int index = 0;

            // The firmware version is the entire response decoded as a string from offset 0.
            return TypeConverter.ToString(response, ref index);
        }

        public async Task<UpsOperatingValue> AcquireUpsOperatingValueAsync()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(148, USV))).First();

            int index = 0;

            // The first byte is a bit mask: bits 0 to 5 set the six flags and bits 6 and 7 are
            // ignored, e.g. 0b0000_0101 sets IsComErr and IsBatteryChargeErr.
            var errorByte = ToByte(response, ref index);

            var upsOperatingValue = new UpsOperatingValue
            {
                IsComErr = (errorByte & 0b_0000_0001) != 0,
                IsGridSupplyErr = (errorByte & 0b_0000_0010) != 0,
                IsBatteryChargeErr = (errorByte & 0b_0000_0100) != 0,
                IsBatteryErr = (errorByte & 0b_0000_1000) != 0,
                IsUpsErr = (errorByte & 0b_0001_0000) != 0,
                IsIncompatible = (errorByte & 0b_0010_0000) != 0,
            };

            // Skips seven bytes, so the four doubles start at offset 8 and are read as grid,
            // output, frequency and battery values.
            index += 7;

            upsOperatingValue.GridVoltage = ToDouble(response, ref index);
            upsOperatingValue.OutputVoltage = ToDouble(response, ref index);
            upsOperatingValue.Frequency = ToDouble(response, ref index);
            upsOperatingValue.BatteryVoltage = ToDouble(response, ref index);

            return upsOperatingValue;
        }

        public async Task<UpsVendor> AcquireUpsVendorAsync()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(146, USV))).First();

            int index = 0;

            // Both strings are read with length 40, so Model starts where the Manufacturer field
            // ends.
            return new UpsVendor
            {
                Manufacturer = TypeConverter.ToString(response, ref index, 40),
                Model = TypeConverter.ToString(response, ref index, 40),
            };
        }

        public async Task<List<byte>> AcquireIdsWecBatProtAsync()
        {
            var idsWecBatProt = new List<byte>();
            
            var response = (await AcquireResponsesAsync(CreateRequest(129, BATPROT))).First();

            var index = 0;

            // CheckErrorCode takes index by value, so it does not move it; the size byte is then
            // read starting at offset 0.
            CheckErrorCode(response, index);

            var size = ToByte(response, ref index);
            
            // Take stops at the end of the response, so a short response yields fewer ids than
            // size, and a size of 0 yields an empty list.
            idsWecBatProt.AddRange(response.Skip(index).Take(size));

            return idsWecBatProt;
        }

        public async Task<IEnumerable<ProgramLog>> AcquireProgramLogs(Range range)
        {
            var programLogs = new List<ProgramLog>();

            var steerExt = new List<byte>();

            // The steering extension byte 1 is sent only to Win32 servers on protocol 1.74 or
            // later; the same condition later decides whether each entry carries a UTC timestamp,
            // so the two checks must stay identical or parsing misaligns.
            if (Server.OperatingSystem == Dto.OperatingSystem.Win32 && VersionProtocol >= new Version(1, 74))
                steerExt.Add(1);

            var responses = await AcquireResponsesAsync(CreateRequestsRange(range, 133, CommunicationProtocol.SCADA, null, null, false, true, false, steerExt));

            foreach (var response in responses)
            {
                int index = 0;

                CheckErrorCode(response, index);

                // Unlike the event-statistic decoder, index is not advanced past the error code
                // before UpdateRange reads the block header.
                UpdateRange(range, response, ref index, false, false, true);

                // Each entry is a date/time, three single bytes, six skipped bytes, an information
                // string of length 101 and a user name of length VarChat20.
                for (ushort i = 0; i < range.CntEntriesPerBlockResponse; i++)
                {
                    var programLog = new ProgramLog
                    {
                        DateTime = ToDateTime(response, ref index),
                        ProcessAddress = ToByte(response, ref index),
                        ActionId = ToByte(response, ref index),
                        ErrorCode = ToByte(response, ref index),
                    };

                    programLogs.Add(programLog);
                    
                    index += 6;

                    programLog.Information = TypeConverter.ToString(response, ref index, 101);

                    programLog.UserName = TypeConverter.ToString(response, ref index, StringLength.VarChat20);

                    // Only for the extended responses requested above, GetDateTimeUtc reads the
                    // UTC timestamp, which is also given the entry's local DateTime.
                    if (Server.OperatingSystem == Dto.OperatingSystem.Win32 && VersionProtocol >= new Version(1, 74))
                        programLog.DateTimeUtc = GetDateTimeUtc(response, ref index, programLog.DateTime);
                }
            }

            return programLogs;
        }
    }
}
