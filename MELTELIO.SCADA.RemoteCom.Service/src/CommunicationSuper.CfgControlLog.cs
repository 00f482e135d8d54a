/*
 * Reads configuration tables from the remote server: IEC 61400 station slots, parameter
 * descriptions, and control log descriptions, enumerations and interfaces. Each reader sends an
 * action code to a named process through AcquireResponsesAsync, checks the error code of each
 * reply, then walks the reply with a running offset that each TypeConverter call advances. The
 * ranged readers call UpdateRange on every reply, so range.CntEntriesPerBlockResponse gives that
 * block's entry count. Fixed byte skips keep the offset aligned to each record.
 * ReadControlLogDataAsync only passes its range on to ReadControlLogAsync.
 */
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using OperatingSystem = MELTELIO.SCADA.RemoteCom.Dto.OperatingSystem;

namespace MELTELIO.SCADA.RemoteCom.Service
{
    public partial class CommunicationSuper : CommunicationExtended
    {
        /// <summary>
        /// Reads IEC61400 configuration from the WTG
        /// </summary>
        /// <returns></returns>
        public async Task<IEnumerable<CfgIec61400>> ReadCfgIec61400Async()
        {
            var cfgsIec61400 = new List<CfgIec61400>();

            byte cmd = 118;

            // One request with action 118 goes to the IEC61400 process, and only the first reply
            // is decoded.
            List<byte[]> listResponses = await AcquireResponsesAsync(CreateRequest(cmd, "IEC61400"));

            byte[] response = listResponses.First();

            var offset = 0;
            // The offset is passed by value, so the error check does not move it and parsing
            // starts from the same offset.
            CheckErrorCode(response, offset);

            // The reply holds 16 fixed-size slots, and every slot is read, used or not, to keep
            // the offset aligned for the next one.
            for (byte i = 0; i < 16; i++)
            {
                bool isUtcOn = TypeConverter.ToBool(response, ref offset);
                // One byte after the UTC flag is skipped.
                offset++;

                string addrPrmStn = TypeConverter.ToString(response, ref offset, 22);
                // An empty primary station address marks an unused slot, which yields no entry.
                if (!string.IsNullOrEmpty(addrPrmStn))
                {
                    // The fields must be read in exactly this order, since each call advances the
                    // offset. UserLevel goes through Enum.Parse of the number's text, so a value
                    // with no named member still parses to that number.
                    var cfgIec61400 = new CfgIec61400
                    {
                        IsUtcOn = isUtcOn,
                        AddressIpPrimaryStation = addrPrmStn,
                        MinutesOffsetUtc = TypeConverter.ToInt16(response, ref offset, false),
                        Group = TypeConverter.ToUInt16(response, ref offset, false),
                        UserLevel = (UserLevel)Enum.Parse(typeof(UserLevel), TypeConverter.ToUInt16(response, ref offset, false).ToString()),
                        Port = TypeConverter.ToUInt16(response, ref offset, false),
                        Iec61400Mapping = TypeConverter.ToUInt16(response, ref offset, false),
                        AddressStation = TypeConverter.ToUInt16(response, ref offset, false),
                        ParameterK = TypeConverter.ToUInt16(response, ref offset, false),
                        ParameterW = TypeConverter.ToUInt16(response, ref offset, false),
                        SecondsTimeout0 = TypeConverter.ToUInt16(response, ref offset, false),
                        SecondsTimeout1 = TypeConverter.ToUInt16(response, ref offset, false),
                        SecondsTimeout2 = TypeConverter.ToUInt16(response, ref offset, false),
                        SecondsTimeout3 = TypeConverter.ToUInt16(response, ref offset, false),
                        LengthCauseTx = TypeConverter.ToUInt16(response, ref offset, false),
                        LengthAddressCommon = TypeConverter.ToUInt16(response, ref offset, false),
                        LengthAddressObj = TypeConverter.ToUInt16(response, ref offset, false),
                        IsUsageSummerTime = TypeConverter.ToUInt16(response, ref offset, false),
                        IsUsageDayOfWeek = TypeConverter.ToUInt16(response, ref offset, false),
                        SecondsIntervalTxMsg = TypeConverter.ToUInt16(response, ref offset, false),
                        SecondsIntervalTxCyclic = TypeConverter.ToUInt16(response, ref offset, false),
                        IsShowIntegrTotalsGenInter = TypeConverter.ToUInt16(response, ref offset, false),
                        UsageCauseTx = TypeConverter.ToUInt16(response, ref offset, false),
                        SecondsTimeoutSelectExecute = TypeConverter.ToUInt16(response, ref offset, false),
                        SecondsTimeoutTimeDiff = TypeConverter.ToUInt16(response, ref offset, false)
                    };

                    cfgsIec61400.Add(cfgIec61400);

                    // Two bytes are skipped before the 4-byte user id, which is read after the
                    // entry has been added to the list.
                    offset += 2;
                    cfgIec61400.IdUser = TypeConverter.ToUInt32(response, ref offset, false);
                }
                else
                {
                    // The skip equals the tail of a used slot: 23 two-byte fields (46 bytes), plus
                    // the 2 skipped bytes and the 4-byte user id, gives 52.
                    offset += 52;
                }
            }

            return cfgsIec61400;
        }

        /// <summary>
        /// Reads the configuration of parameters data structure (exception list) including scaling and description for unit display and write access.
        /// </summary>
        /// <param name="range"></param>
        /// <param name="controlType"></param>
        /// <returns></returns>
        public async Task<IEnumerable<CfgParameter>> ReadCfgParameterAsync(Range range, ControlType controlType)
        {
            var lstParameter = new List<CfgParameter>();

            byte cmd = 132;

            // Ranged requests with action 132 go to PLANTPAR, and the control type is their only
            // parameter.
            List<byte[]> listResponses = await AcquireResponsesAsync(CreateRequestsRange(range, cmd, "PLANTPAR", new List<byte> { (byte)controlType }));

            foreach (byte[] response in listResponses)
            {
                // Parsing starts at offset 1. The error check is told PLANTPAR, as in
                // AcquireAppVersion.
                var offset = 1;
                CheckErrorCode(response, offset, PLANTPAR);
                // UpdateRange reads this block's range fields and moves the offset past them.
                // After that, range.CntEntriesPerBlockResponse is the count of entries in the
                // block.
                UpdateRange(range, response, ref offset);

                // Two more bytes precede the first entry.
                offset += 2;

                // If CntEntriesPerBlockResponse is null, the lifted comparison is false and the
                // block adds no entries.
                for (ushort j = 0; j < range.CntEntriesPerBlockResponse; j++)
                {
                    var cfgParameter = new CfgParameter
                    {
                        Key = TypeConverter.ToUInt16(response, ref offset, false),
                        DataType = TypeConverter.ToByte(response, ref offset),
                        Presentation = (Presentation)TypeConverter.ToByte(response, ref offset),
                        IsWrite = TypeConverter.ToBool(response, ref offset),
                        UserLevelRead = (UserLevel)TypeConverter.ToByte(response, ref offset),
                        UserLevelWrite = (UserLevel)TypeConverter.ToByte(response, ref offset),
                        IsDiscontinued = TypeConverter.ToBool(response, ref offset)
                    };

                    cfgParameter.IsDeprecated = cfgParameter.IsDiscontinued; //alias

                    // Four bytes lie between the discontinued flag and the group id.
                    offset += 4;
                    cfgParameter.IdGroup = TypeConverter.ToUInt16(response, ref offset, false);
                    cfgParameter.VisibleKey = TypeConverter.ToUInt16(response, ref offset, false);
                    cfgParameter.Scale = TypeConverter.ToDouble(response, ref offset);
                    cfgParameter.Offset = TypeConverter.ToDouble(response, ref offset);
                    cfgParameter.NameShort = TypeConverter.ToString(response, ref offset, 21);
                    cfgParameter.Description = TypeConverter.ToString(response, ref offset, 71);
                    cfgParameter.Unit = TypeConverter.ToString(response, ref offset, 11);
                    // One trailing byte ends each entry, so the next entry starts aligned.
                    offset++;

                    lstParameter.Add(cfgParameter);
                }
            }

            return lstParameter;
        }

        /// <summary>
        /// Reads the description of each control log
        /// </summary>
        /// <param name="range"></param>
        /// <param name="operatingSystem"></param>
        /// <param name="protocol"></param>
        /// <returns></returns>
        public async Task<IEnumerable<ControlLogDescription>> ReadControlLogDescriptionAsync(Range range, OperatingSystem operatingSystem, Version protocol)
        {
            var lstLog = new List<ControlLogDescription>();

            byte cmd = 134;

            // Ranged requests with action 134 go to the SCADA process with no extra parameters.
            List<byte[]> listResponses = await AcquireResponsesAsync(CreateRequestsRange(range, cmd, "SCADA"));

            foreach (byte[] response in listResponses)
            {
                var offset = 0;
                CheckErrorCode(response, offset);

                UpdateRange(range, response, ref offset);

                // Scada servers on protocol 1.73 or later use a 21-byte name and 42 bytes of
                // padding; every other case uses 11 and 36. Name plus padding is thus 63 bytes per
                // entry in the long layout against 47 in the short one. A null protocol compares
                // below 1.73 and selects the short layout.
                ushort lengthItem = operatingSystem == OperatingSystem.Scada && protocol >= new Version("1.73") ? (ushort)21 : (ushort)11;
                ushort lengthPad = operatingSystem == OperatingSystem.Scada && protocol >= new Version("1.73") ? (ushort)42 : (ushort)36;

                for (ushort j = 0; j < range.CntEntriesPerBlockResponse; j++)
                {
                    // Each entry begins with one byte that is skipped.
                    offset++;

                    var controlLogDescription = new ControlLogDescription
                    {
                        ControlType = (ControlType)TypeConverter.ToByte(response, ref offset),
                        Id = TypeConverter.ToByte(response, ref offset),
                        Name = TypeConverter.ToString(response, ref offset, lengthItem).Trim(),
                        Unit = TypeConverter.ToString(response, ref offset, 11).Trim(),
                        Description = TypeConverter.ToString(response, ref offset, 51).Trim()
                    };

                    // The padding after the description is skipped, so the next entry starts at
                    // its control type byte.
                    offset += lengthPad;

                    lstLog.Add(controlLogDescription);
                }
            }

            return lstLog;
        }

        /// <summary>
        /// Reads the enumerations provided for control logs
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        public async Task<IEnumerable<ControlLogEnum>> ReadControlLogEnumAsync(Range range)
        {
            var lstLog = new List<ControlLogEnum>();

            byte cmd = 136;

            // Ranged requests with action 136 go to the SCADA process.
            List<byte[]> listResponses = await AcquireResponsesAsync(CreateRequestsRange(range, cmd, "SCADA"));

            foreach (byte[] response in listResponses)
            {
                var offset = 0;
                CheckErrorCode(response, offset);

                UpdateRange(range, response, ref offset);

                for (ushort j = 0; j < range.CntEntriesPerBlockResponse; j++)
                {
                    var controlLogEnum = new ControlLogEnum
                    {
                        ControlType = (ControlType)TypeConverter.ToByte(response, ref offset),
                        Id = TypeConverter.ToByte(response, ref offset),
                        Name = TypeConverter.ToString(response, ref offset, 51).Trim()
                    };

                    // Three bytes lie between the 51-byte name and the Double value.
                    offset += 3;

                    controlLogEnum.Value = TypeConverter.ToDouble(response, ref offset);

                    lstLog.Add(controlLogEnum);
                }
            }

            return lstLog;
        }

        /// <summary>
        /// Reads the interface of all control log types
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        public async Task<IEnumerable<ControlLogInterface>> ReadControlLogInterfaceAsync(Range range)
        {
            var lstLog = new List<ControlLogInterface>();

            byte cmd = 135;

            // Ranged requests with action 135 go to the SCADA process. Entries are packed with no
            // skipped bytes between them.
            List<byte[]> listResponses = await AcquireResponsesAsync(CreateRequestsRange(range, cmd, "SCADA"));

            foreach (byte[] response in listResponses)
            {
                var offset = 0;
                CheckErrorCode(response, offset);

                UpdateRange(range, response, ref offset);

                for (ushort j = 0; j < range.CntEntriesPerBlockResponse; j++)
                {
                    var controlLogInterface = new ControlLogInterface
                    {
                        ControlType = (ControlType)TypeConverter.ToByte(response, ref offset),
                        Id = TypeConverter.ToByte(response, ref offset),
                        Name = TypeConverter.ToString(response, ref offset, 51).Trim()
                    };

                    lstLog.Add(controlLogInterface);
                }
            }

            return lstLog;
        }

        /// <summary>
        /// Reads all control logs
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        public async Task<IEnumerable<ControlLogItem>> ReadControlLogDataAsync(Range range)
        {
            // The range is passed on unchanged, so ReadControlLogAsync alone decides how it is
            // requested and updated.
            return await ReadControlLogAsync(range);
        }
    }
}
