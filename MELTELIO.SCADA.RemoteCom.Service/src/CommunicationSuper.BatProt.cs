/*
 * Fetches device data over a binary request/response protocol and turns each response byte array
 * into DTOs: FCU E2 online data, bat protection records and status, time change settings, and
 * availability. Each method builds one or more requests with CreateRequest or CreateRequestsRange,
 * awaits them all through AcquireResponsesAsync, then walks each response with a running offset i
 * that every TypeConverter reader advances by ref. Because fields are read strictly in sequence,
 * every fixed skip of i keeps later fields aligned, and changing any read or skip shifts every
 * field after it. The range-based methods call UpdateRange first, which advances i past a header
 * and sets range.CntEntriesPerBlockResponse, the number of fixed-layout entries then parsed from
 * that block.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.RemoteCom.Service;

public partial class CommunicationSuper : CommunicationExtended
{
    #region Remote com data

    /// <summary>
    /// Return FCU E2 Online Data.
    /// </summary>
    /// <param name="idsFcuE2">Ids with data.</param>
    /// <returns>FCU E2 Online Data.</returns>
    public async Task<List<Iface4FcuE2>> OnlineDataFcuE2Async(IEnumerable<byte> idsFcuE2)
    {
        // One output item is added per response, in the order AcquireResponsesAsync returns them.
        var result = new List<Iface4FcuE2>();

        var requests = new List<List<byte>>();
        foreach (var idFcuE2 in idsFcuE2)
        {
            // Each request carries exactly one id, so a device list of three ids produces three
            // separate requests rather than one combined request.
            requests.Add(CreateRequest(new List<byte> { idFcuE2 }, 0x87, "IFACEL"));
        }

        var responses = await AcquireResponsesAsync(requests);

        foreach (var bytes in responses)
        {
            // Parsing starts at offset 2. The ++i passes 1 to CheckErrorCode, and the following
            // ++i moves past that byte before the timestamp is read.
            var i = 0;
            CheckErrorCode(bytes, ++i);
            ++i;

            var itemOut = new Iface4FcuE2
            {
                DateTime = ToDateTime2(bytes, ref i)
            };
            result.Add(itemOut);

            itemOut.HardwareFcuE2.SystemInfo = (SystemInfoFcuE2)(ushort)TypeConverter.ToDouble(bytes, ref i);
            itemOut.HardwareFcuE2.UtilizationCpu1 = ((byte)TypeConverter.ToDouble(bytes, ref i)).ToByteNull(100);
            itemOut.HardwareFcuE2.UtilizationCpu2 = ((byte)TypeConverter.ToDouble(bytes, ref i)).ToByteNull(100);
            itemOut.HardwareFcuE2.UtilizationCpu3 = ((byte)TypeConverter.ToDouble(bytes, ref i)).ToByteNull(100);
            itemOut.HardwareFcuE2.UtilizationCpu4 = ((byte)TypeConverter.ToDouble(bytes, ref i)).ToByteNull(100);
            itemOut.HardwareFcuE2.TempCpu = ((byte)TypeConverter.ToDouble(bytes, ref i)).ToByteNull(255);
            itemOut.HardwareFcuE2.TempMainboard = ((byte)TypeConverter.ToDouble(bytes, ref i)).ToByteNull(205);
            itemOut.HardwareFcuE2.TempCabinet1 = ((byte)TypeConverter.ToDouble(bytes, ref i)).ToByteNull(205);
            itemOut.HardwareFcuE2.TempCabinet2 = ((byte)TypeConverter.ToDouble(bytes, ref i)).ToByteNull(205);
            itemOut.HardwareFcuE2.HardwareStatus1 = (HardwareStatus1FcuE2)(ushort)TypeConverter.ToDouble(bytes, ref i);
            itemOut.HardwareFcuE2.HardwareStatus2 = (HardwareStatus2FcuE2)(ushort)TypeConverter.ToDouble(bytes, ref i);
            itemOut.HardwareFcuE2.HardwareStatus3 = (HardwareStatus3FcuE2)(ushort)TypeConverter.ToDouble(bytes, ref i);
            itemOut.HardwareFcuE2.HardwareStatus4 = (HardwareStatus4FcuE2)(ushort)TypeConverter.ToDouble(bytes, ref i);
            itemOut.HardwareFcuE2.HardwareStatus5 = (HardwareStatus5FcuE2)(ushort)TypeConverter.ToDouble(bytes, ref i);
            itemOut.HardwareFcuE2.HardwareStatus6 = (HardwareStatus6FcuE2)(ushort)TypeConverter.ToDouble(bytes, ref i);
            itemOut.HardwareFcuE2.HardwareState1 = (ushort)TypeConverter.ToDouble(bytes, ref i);
            itemOut.HardwareFcuE2.HardwareState2 = (ushort)TypeConverter.ToDouble(bytes, ref i);
            itemOut.HardwareFcuE2.HardwareState3 = (ushort)TypeConverter.ToDouble(bytes, ref i);
            itemOut.HardwareFcuE2.HardwareState4 = (ushort)TypeConverter.ToDouble(bytes, ref i);
            itemOut.HardwareFcuE2.HardwareState5 = (ushort)TypeConverter.ToDouble(bytes, ref i);
            itemOut.HardwareFcuE2.HardwareState6 = (ushort)TypeConverter.ToDouble(bytes, ref i);

            itemOut.WecDataFcuE2.CountTotal = (byte)TypeConverter.ToDouble(bytes, ref i);
            itemOut.WecDataFcuE2.CountAvailable = (byte)TypeConverter.ToDouble(bytes, ref i);
            itemOut.WecDataFcuE2.CountActiveFci = (byte)TypeConverter.ToDouble(bytes, ref i);
            itemOut.WecDataFcuE2.CountControllable = (byte)TypeConverter.ToDouble(bytes, ref i);
            itemOut.WecDataFcuE2.ActivePowerTotal = ((uint)TypeConverter.ToDouble(bytes, ref i)).ToUInt32Null(uint.MaxValue);
            itemOut.WecDataFcuE2.ActivePowerControllable = ((uint)TypeConverter.ToDouble(bytes, ref i)).ToUInt32Null(uint.MaxValue);
            itemOut.WecDataFcuE2.ActivePowerAvailable = ((uint)TypeConverter.ToDouble(bytes, ref i)).ToUInt32Null(uint.MaxValue);
            itemOut.WecDataFcuE2.WindSpeedAverage = TypeConverter.ToDouble(bytes, ref i).ToDoubleNull(655.35, double.MinValue, 0, 1);
            itemOut.WecDataFcuE2.NacellePositionAverage = ((ushort)TypeConverter.ToDouble(bytes, ref i)).ToUInt16Null(65535);
            // Both reactive power fields are read only when the response is longer than 256 bytes.
            // Shorter responses leave them at whatever value the DTO already held.
            if (bytes.Length > 256)
            {
                itemOut.WecDataFcuE2.ReactivePowerAvailableAbsorption = ((int)TypeConverter.ToDouble(bytes, ref i)).ToInt32Null(int.MaxValue, int.MinValue);
                itemOut.WecDataFcuE2.ReactivePowerAvailableGeneration = ((int)TypeConverter.ToDouble(bytes, ref i)).ToInt32Null(int.MaxValue, int.MinValue);
            }
        }

        return result;
    }

    #endregion

    #region Bat protection records

    /// <summary>
    /// Return bat protection records.
    /// </summary>
    /// <param name="range">Range.</param>
    /// <param name="idWec">Wec ID.</param>
    /// <param name="versionProtocol">Protocol version.</param>
    /// <returns>Dtos for bat protection records.</returns>
    public async Task<IEnumerable<CfgItemBatProt>> BatProtRecordAsync(Range range, byte idWec, Version versionProtocol)
    {
        var cfgItemsBatProt = new List<CfgItemBatProt>();
        // CreateRequestsRange receives the range and the single WEC id, so the records may arrive
        // over several response blocks. Each block is parsed independently and appended to one
        // list.
        foreach (var bytes in await AcquireResponsesAsync(CreateRequestsRange(range, 0x7F, "BATPROT", new List<byte> { idWec }, null, false, true, false, null)))
        {
            // Parsing starts after the first byte. UpdateRange then consumes the block header and
            // sets how many entries follow.
            var i = 1;
            UpdateRange(range, bytes, ref i, false, false, true);
            // j is only incremented at the end of the body. Each entry consumes a fixed number of
            // bytes, so any change to a read or skip misaligns every later entry in the block.
            for (ushort j = 0; j < range.CntEntriesPerBlockResponse;)
            {
                var cfgItemBatProt = new CfgItemBatProt
                {
                    Index = TypeConverter.ToUInt16(bytes, ref i),
                };
                cfgItemsBatProt.Add(cfgItemBatProt);
                i++;
                cfgItemBatProt.IdWecSensor = TypeConverter.ToByte(bytes, ref i);
                cfgItemBatProt.SensorSource = (SensorSourceBatProtection)TypeConverter.ToByte(bytes, ref i);
                cfgItemBatProt.CompareOperator = (CompareOperatorBatProtection)TypeConverter.ToByte(bytes, ref i);
                i += 2;
                // The date parts are interleaved on the wire: both years come first, then month
                // and day of the start, then month and day of the end.
                var year1 = TypeConverter.ToUInt16(bytes, ref i).ToUInt16Null(10000, 1);
                var year2 = TypeConverter.ToUInt16(bytes, ref i).ToUInt16Null(10000, 1);
                var month1 = TypeConverter.ToByte(bytes, ref i).ToByteNull(13, 1);
                var day1 = TypeConverter.ToByte(bytes, ref i).ToByteNull(32, 1);
                var month2 = TypeConverter.ToByte(bytes, ref i).ToByteNull(13, 1);
                var day2 = TypeConverter.ToByte(bytes, ref i).ToByteNull(32, 1);
                var hourStart = TypeConverter.ToByte(bytes, ref i);
                var minuteStart = TypeConverter.ToByte(bytes, ref i);
                var hourEnd = TypeConverter.ToByte(bytes, ref i);
                var minuteEnd = TypeConverter.ToByte(bytes, ref i);

                // DateTimeStart is set only when year, month and day are all non-null. new
                // DateTime throws ArgumentOutOfRangeException for an impossible combination such
                // as 30 February, which fails the whole call.
                if (year1.HasValue && month1.HasValue && day1.HasValue)
                {
                    cfgItemBatProt.DateTimeStart = new DateTime(year1.Value, month1.Value, day1.Value);
                }

                if (year2.HasValue && month2.HasValue && day2.HasValue)
                {
                    cfgItemBatProt.DateTimeEnd = new DateTime(year2.Value, month2.Value, day2.Value);
                }

                // TimeSpan does not reject out-of-range parts. For example, hour 25 and minute 0
                // becomes 1.01:00:00 rather than an error.
                cfgItemBatProt.TimeStart = new TimeSpan(hourStart, minuteStart, 0);
                cfgItemBatProt.TimeEnd = new TimeSpan(hourEnd, minuteEnd, 0);
                cfgItemBatProt.TimeIndication = (TimeIndication)TypeConverter.ToByte(bytes, ref i);
                i += 3;
                cfgItemBatProt.IntervalRelTimeStart = TypeConverter.ToDouble(bytes, ref i);
                cfgItemBatProt.IntervalRelTimeEnd = TypeConverter.ToDouble(bytes, ref i);
                i += 8;
                cfgItemBatProt.ValueCompare = TypeConverter.ToDouble(bytes, ref i);
                cfgItemBatProt.Hysteresis = TypeConverter.ToDouble(bytes, ref i);
                cfgItemBatProt.CtrlMode = (CtrlModeBatProtection)TypeConverter.ToByte(bytes, ref i);
                cfgItemBatProt.CtrlModeDefault = (CtrlModeBatProtection)TypeConverter.ToByte(bytes, ref i);
                i++;
                cfgItemBatProt.IsTest = TypeConverter.ToBool(bytes, ref i);
                i += 2;
                i += 2; // reservé
                cfgItemBatProt.IdUser = TypeConverter.ToUInt32(bytes, ref i);
                i += 4;
                // The 51-byte information string exists only from protocol 1.38 onward. For 1.37
                // or older, i is not advanced here, so ControlGroup is read directly after the
                // IdUser skip.
                if (versionProtocol >= new Version(1, 38))
                {
                    cfgItemBatProt.Information = TypeConverter.ToString(bytes, ref i, 51);
                }

                cfgItemBatProt.ControlGroup = TypeConverter.ToByte(bytes, ref i);
                // hasSunTimes chooses between parsing and skipping the same 28 bytes: four Int32
                // values plus 12 skipped bytes (4+4+12+4+4) in one branch, and i += 28 in the
                // other.
                var hasSunTimes = TypeConverter.ToBool(bytes, ref i);
                i++;
                i += 2; // réservé
                if (hasSunTimes)
                {
                    var timeSunrise = TypeConverter.ToInt32(bytes, ref i);
                    var timeSunset = TypeConverter.ToInt32(bytes, ref i);

                    i += 12; // réservé

                    // On the wire the calculated end time comes before the calculated start time.
                    var timeCalcEnd = TypeConverter.ToInt32(bytes, ref i);
                    var timeCalcStart = TypeConverter.ToInt32(bytes, ref i);
                    // The sun values are interpreted as minutes. For example, 390 becomes
                    // 06:30:00.
                    cfgItemBatProt.TimeSunrise = new TimeSpan(0, timeSunrise, 0);
                    cfgItemBatProt.TimeSunset = new TimeSpan(0, timeSunset, 0);
                    cfgItemBatProt.TimeCalcEnd = new TimeSpan(0, timeCalcEnd, 0);
                    cfgItemBatProt.TimeCalcStart = new TimeSpan(0, timeCalcStart, 0);
                }
                else
                {
                    i += 28;
                }


                ++j;
            }
        }

        return cfgItemsBatProt;
    }
    #endregion

    #region Bat protection

    /// <summary>
    /// Return status bat protection.
    /// </summary>
    /// <param name="idsWec">Ids of WEC.</param>
    /// <returns>Dto for status bat protection.</returns>
    public async Task<List<CfgBatProt>> BatProtAsync(List<byte> idsWec)
    {
        var cfgsBatProt = new List<CfgBatProt>();
        // Select builds one request per WEC id, so the result holds one status per response.
        var requests = new List<List<byte>>(idsWec.Select(idWec =>
                                                           {
                                                               return CreateRequest(new List<byte> { idWec }, 0x7E, "BATPROT");
                                                           }));
        foreach (var bytes in await AcquireResponsesAsync(requests))
        {
            // Status parsing starts after the first byte. The skips of 3, 2, 2 and 4 bytes below
            // step over bytes that are not mapped to the DTO.
            var i = 1;
            var cfgBatProt = new CfgBatProt
            {
                StatusCtrl = (StatusCtrlBatProtection)TypeConverter.ToByte(bytes, ref i)
            };
            i += 3;
            cfgBatProt.DeadBand = TypeConverter.ToByte(bytes, ref i);
            i += 2;
            cfgBatProt.IsMinuteBase = TypeConverter.ToBool(bytes, ref i);
            i += 2;
            cfgBatProt.CountRows = TypeConverter.ToUInt16(bytes, ref i);
            i += 4;
            cfgBatProt.Latitude = TypeConverter.ToDouble(bytes, ref i);
            cfgBatProt.Longitude = TypeConverter.ToDouble(bytes, ref i);
            cfgBatProt.TimeZone = TypeConverter.ToDouble(bytes, ref i);
            cfgsBatProt.Add(cfgBatProt);
        }

        return cfgsBatProt;
    }
    #endregion

    #region Time change

    /// <summary>
    /// Return time change.
    /// </summary>
    /// <returns>Dto for time change.</returns>
    public async Task<CfgTimeChange> TimeChangeAsync()
    {
        // Only the first response is used. First throws InvalidOperationException if no response
        // comes back.
        var bytes = (await AcquireResponsesAsync(CreateRequest(176, "REMOTE_COM_INI"))).First();
        // Unlike the other methods, reading starts at offset 0, so no leading byte is skipped.
        var i = 0;

        // The summer and winter blocks share one layout read in the same order, with Hour read
        // before Day.
        return new CfgTimeChange
        {
            TimeSyncMode = (TimeSyncMode)TypeConverter.ToByte(bytes, ref i),
            AutoSwitchingMode = (AutoSwitchingMode)TypeConverter.ToByte(bytes, ref i),
            CurrentTimeStatus = (CurrentTimeStatus)TypeConverter.ToByte(bytes, ref i),
            TimeChangeSummerTime = new TimeChange
            {
                Week = TypeConverter.ToByte(bytes, ref i),
                DayOfWeek = TypeConverter.ToByte(bytes, ref i),
                Year = TypeConverter.ToUInt16(bytes, ref i),
                Month = TypeConverter.ToByte(bytes, ref i),
                Hour = TypeConverter.ToByte(bytes, ref i),
                Day = TypeConverter.ToByte(bytes, ref i)
            },
            TimeChangeWinterTime = new TimeChange
            {
                Week = TypeConverter.ToByte(bytes, ref i),
                DayOfWeek = TypeConverter.ToByte(bytes, ref i),
                Year = TypeConverter.ToUInt16(bytes, ref i),
                Month = TypeConverter.ToByte(bytes, ref i),
                Hour = TypeConverter.ToByte(bytes, ref i),
                Day = TypeConverter.ToByte(bytes, ref i)
            }
        };
    }

    #endregion

    #region Availability

    /// <summary>
    /// Read availability.
    /// </summary>
    /// <param name="range">Range.</param>
    /// <param name="interval">Interval.</param>
    /// <param name="idDevice">Id device.</param>
    /// <param name="group">Selected group (Null if not used).</param>
    /// <param name="dateTimeAllDevices">Date time.</param>
    public async Task<IEnumerable<Availability>> AvailabilityAsync(Range range, Interval interval, byte idDevice, byte? group, DateTime? dateTimeAllDevices = null)
    {
        var availabilities = new List<Availability>();
        // Any interval not listed leaves requestId at 0, and the request is still sent with that
        // value.
        byte requestId = 0;
        switch (interval)
        {
            case Interval.Day: requestId = 0xB2; break;
            case Interval.Month: requestId = 0x2D; break;
            case Interval.Quarter: requestId = 0x2E; break;
            case Interval.Year: requestId = 0x2F; break;
        }

        // When a date is given, it adds four bytes to the request: the year as a two-byte value
        // from BitConverter (in machine byte order), then the month and day bytes.
        var requestDateTimeBytes = new List<byte>();
        if (dateTimeAllDevices.HasValue)
        {
            requestDateTimeBytes.AddRange(BitConverter.GetBytes((ushort)dateTimeAllDevices.Value.Year));
            requestDateTimeBytes.Add((byte)dateTimeAllDevices.Value.Month);
            requestDateTimeBytes.Add((byte)dateTimeAllDevices.Value.Day);
        }

        // A null group is sent as 0x00, so the request always carries two id bytes.
        var datas = await AcquireResponsesAsync(CreateRequestsRange(range, requestId, "AVAIL", new List<byte> { idDevice, group != null ? group.Value : (byte)0x00 }, null, false, true, false, requestDateTimeBytes));
        foreach (var bytes in datas)
        {
            // Block parsing here starts at offset 2, not 1 as for bat protection records.
            var i = 2;
            UpdateRange(range, bytes, ref i, false, false, true);
            if (dateTimeAllDevices != null)
            {
                // When a date was sent, four more bytes are skipped, matching the four date bytes
                // added to the request.
                i += 4;
            }
            for (ushort j = 0; j < range.CntEntriesPerBlockResponse;)
            {
                var idDeviceCurrent = TypeConverter.ToByte(bytes, ref i);
                // When a specific device is requested, entries with device id 0 are dropped by
                // skipping their remaining 29 bytes. With idDevice 0, such entries are kept.
                if (idDeviceCurrent == 0 && idDevice != 0)
                {
                    i += 29;
                }
                else
                {
                    // The date, the six second values and the trailing byte skipped below must
                    // consume the same 29 bytes as the skip branch, or the following entries
                    // misalign.
                    availabilities.Add(new Availability
                    {
                        IdDevice = idDeviceCurrent,
                        DateTime = ToDate(bytes, ref i),
                        SecondsTTime = ToSecondsTTimes(bytes, ref i, 6),
                    });
                    i++;
                }
                // The counter advances for kept and skipped entries alike, so every entry in the
                // block is consumed.
                ++j;
            }
        }

        return availabilities;
    }

    #endregion
}
