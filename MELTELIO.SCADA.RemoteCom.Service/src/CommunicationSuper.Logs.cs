/*
 * Reads controller status, control-log, set-point, software-version and login-log records from the
 * remote plant and turns each raw response byte array into DTOs. Each public method builds one or
 * more requests with CreateRequest or CreateRequestsRange, awaits AcquireResponsesAsync, then
 * walks the bytes with a running index that TypeConverter and the ToDateTime helpers advance by
 * ref. The order of reads in each parser is the byte layout of the response, so moving, adding or
 * dropping one read shifts every field after it. The control-log parser also depends on
 * Server.OperatingSystem and VersionProtocol, which shape both the request and the entry layout.
 */
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OperatingSystem = MELTELIO.SCADA.RemoteCom.Dto.OperatingSystem;

namespace MELTELIO.SCADA.RemoteCom.Service
{
    public partial class CommunicationSuper : CommunicationExtended
    {

        /// <summary>
        /// Sends one request per id, each carrying that single id as payload, and builds one
        /// ControllerFcuE2 from each response in the order AcquireResponsesAsync returns them.
        /// </summary>
        public async Task<List<ControllerFcuE2>> ReadAnlaysAsync(IEnumerable<byte> idsFcuE2)
        {
            var result = new List<ControllerFcuE2>();
            var requests = new List<List<byte>>();
            foreach (var idFcuE2 in idsFcuE2)
            {
                requests.Add(CreateRequest(new List<byte>() { idFcuE2 }, 134, ProtocolMessageName.IFACEL));
            }
            var responses = await AcquireResponsesAsync(requests);
            foreach (var response in responses)
            {
                var index = 0;
                index++;//Request Type
                // CheckErrorCode is called at offset 1, after the request-type byte, so field data
                // starts at offset 2 once IdPlant is skipped below.
                CheckErrorCode(response, index);
                index++;//IdPlant

                // Property initializers run in textual order, so each ref index call reads the
                // next field; enum fields are cut to ushort, except ModusP, which is cut to byte,
                // and short.MaxValue / 100.0 evaluates to 327.67 before it is passed.
                result.Add(new ControllerFcuE2
                {
                    DateTime = ToDateTime2(response, ref index),
                    InfoController = (InfoControllerFcuE2)(ushort)TypeConverter.ToDouble(response, ref index),
                    InfoWec = (InfoWecFcuE2)(ushort)TypeConverter.ToDouble(response, ref index),
                    InfoInterface1 = (InfoInterface1FcuE2)(ushort)TypeConverter.ToDouble(response, ref index),
                    InfoInterface2 = (InfoInterface2FcuE2)(ushort)TypeConverter.ToDouble(response, ref index),
                    InfoInterface3 = (InfoInterface3FcuE2)(ushort)TypeConverter.ToDouble(response, ref index),
                    SetValueGradientP = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    SetValueInternP = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    SetValueInternReserveP_F = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    SetValueInternQ = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    SetValueInternU = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    LimitMinPCC_P = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    LimitMaxPCC_P = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    LimitMinPCC_Q = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    LimitMaxPCC_Q = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    LimitationP = (LimitationP)(ushort)TypeConverter.ToDouble(response, ref index),
                    LimitationQ = (LimitationQ)(ushort)TypeConverter.ToDouble(response, ref index),
                    SetValueExtP1 = ToSetValueExt(response, ref index, int.MaxValue, short.MaxValue / 100.0, 1),
                    SetValueExtP2 = ToSetValueExt(response, ref index, int.MaxValue, short.MaxValue / 100.0, 1),
                    SetValueExtP3 = ToSetValueExt(response, ref index, int.MaxValue, short.MaxValue / 100.0, 1),
                    SetValueExtP4 = ToSetValueExt(response, ref index, int.MaxValue, short.MaxValue / 100.0, 1),
                    SetValueRelAppliedP = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    RelP = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    ControlValueRelP = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    ModusP = (ModusP)(byte)TypeConverter.ToDouble(response, ref index),
                    StatusP = (StatusP)(ushort)TypeConverter.ToDouble(response, ref index),
                    LimitCauseP = (LimitCauseP)(ushort)TypeConverter.ToDouble(response, ref index),
                    SetValueExternP_F = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), int.MaxValue, double.MinValue, 0, 1),
                    SetValueRelExternP_F = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    SetValueRelAppliedP_F = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    Frequency = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), ushort.MaxValue / 1000.0, double.MinValue, 0, 1),
                    ControlValueRelP_F = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    StatusP_F = (StatusP_F)(ushort)TypeConverter.ToDouble(response, ref index),
                    SetValueExtQ = ToSetValueExt(response, ref index, int.MaxValue, short.MaxValue / 100.0, 1),
                    SetValueRelAppliedQ = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    RelQ = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    ControlValueRelQ = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    ModusQ = (ModusQ)(ushort)TypeConverter.ToDouble(response, ref index),
                    StatusQ = (StatusQ)(ushort)TypeConverter.ToDouble(response, ref index),
                    LimitCauseQ = (LimitCauseQ)(ushort)TypeConverter.ToDouble(response, ref index),
                    SetValueExtU = ToSetValueExt(response, ref index, uint.MaxValue, ushort.MaxValue, 0.001),
                    SetValueRelAppliedU = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), ushort.MaxValue, double.MinValue, 0, 1),
                    RelU = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), ushort.MaxValue / 100.0, double.MinValue, 0, 1),
                    SetValueExtEndValueCosPhi = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    SetValueExtEndValuePhi = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    SetValueExtRampedPhi = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    SetValueRelAppliedPhi = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1),
                    Phi = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(response, ref index), short.MaxValue / 100.0, double.MinValue, 0, 1)
                });
            }

            return result;
        }

        /// <summary>
        /// Collects ControlLogItem entries from every block response of the requested range into
        /// one flat list.
        /// </summary>
        public async Task<IEnumerable<ControlLogItem>> ReadControlLogAsync(Range range)
        {
            List<ControlLogItem> result = new List<ControlLogItem>();
            var ids = new List<byte>();
            // This condition is checked again for each entry below; the id added here and the
            // extra UTC read there must stay in step, or every later entry is read from the wrong
            // offset.
            if (Server.OperatingSystem == OperatingSystem.Esld && VersionProtocol >= new Version(1, 74))
            {
                ids.Add(1);
            }
            var responses = await AcquireResponsesAsync(CreateRequestsRange(range, 131, ProtocolMessageName.SCADA, null, null, false, true, false, ids));
            foreach (var response in responses)
            {
                var index = 0;
                // Unlike the other parsers in this class, the error check here is made at offset
                // 0.
                CheckErrorCode(response, index);
                // UpdateRange reads the block header and moves index past it; the count of entries
                // behind it, which UpdateRange only peeks at, is skipped, so entries follow.
                UpdateRange(range, response, ref index, true, false, true);
                index += 2;

                // The entry count comes from range after UpdateRange has handled this response's
                // header, so it can differ between blocks.
                for (ushort i = 0; i < range.CntEntriesPerBlockResponse; i++)
                {
                    // Month, day and time parts are kept in locals because the year and
                    // milliseconds come later in the entry; the date is built only once all seven
                    // are known.
                    var mmonth = TypeConverter.ToByteNull(TypeConverter.ToByte(response, ref index), 13, 1);
                    var mday = TypeConverter.ToByteNull(TypeConverter.ToByte(response, ref index), 32, 1);
                    var mhour = TypeConverter.ToByteNull(TypeConverter.ToByte(response, ref index), 24);
                    var mminute = TypeConverter.ToByteNull(TypeConverter.ToByte(response, ref index), 60);
                    var msecond = TypeConverter.ToByteNull(TypeConverter.ToByte(response, ref index), 60);

                    var cli = new ControlLogItem
                    {
                        IdPlantSource = TypeConverter.ToByteNull(TypeConverter.ToByte(response, ref index)),
                        IdPlantCtrl = TypeConverter.ToByteNull(TypeConverter.ToByte(response, ref index)),
                        ControlTypePlantSource = (ControlType?)TypeConverter.ToByteNull(TypeConverter.ToByte(response, ref index)),
                        ControlTypePlantCtrl = (ControlType?)TypeConverter.ToByteNull(TypeConverter.ToByte(response, ref index)),
                        IdInterface = TypeConverter.ToByte(response, ref index)
                    };
                    // The item is added before its remaining fields are read; the assignments
                    // below fill in the object already in the list.
                    result.Add(cli);
                    // Skips two bytes after IdInterface that are not mapped to any property.
                    index += 2;
                    cli.IdProcessSource = TypeConverter.ToByteNull(TypeConverter.ToByte(response, ref index));
                    cli.IdProcessCtrl = TypeConverter.ToByteNull(TypeConverter.ToByte(response, ref index));
                    cli.ControlTypeSetpoint = (ControlType)TypeConverter.ToByte(response, ref index);
                    cli.IdSetpoint = TypeConverter.ToByte(response, ref index);
                    // A zero error code leaves ErrorCode unassigned rather than setting it to the
                    // zero enum value.
                    var errorCode = TypeConverter.ToByte(response, ref index);
                    if (errorCode != default)
                        cli.ErrorCode = (ErrorCode)errorCode;
                    cli.UserName = TypeConverter.ToString(response, ref index, StringLength.VarChat20);

                    index += 2;// add fix size string zero characters and error code field
                    var year = TypeConverter.ToUInt16Null(TypeConverter.ToUInt16(response, ref index), 10000);
                    var millisecond = TypeConverter.ToUInt16Null(TypeConverter.ToUInt16(response, ref index), 10000);
                    // If any part came back null, DateTime stays unset; nothing here checks the
                    // day against the month, so a value such as 31 April would make the DateTime
                    // constructor throw ArgumentOutOfRangeException.
                    if (mmonth != null && mday != null && mhour != null && mminute != null && msecond != null && millisecond != null && year != null)
                        cli.DateTime = new DateTime(year.Value, mmonth.Value, mday.Value, mhour.Value, mminute.Value, msecond.Value, millisecond.Value);

                    // These two UInt16 reads pass false as a third argument, unlike the year and
                    // millisecond reads above.
                    cli.ServiceCode = TypeConverter.ToUInt16Null(TypeConverter.ToUInt16(response, ref index, false), 65535);
                    cli.IdGroup = TypeConverter.ToUInt16Null(TypeConverter.ToUInt16(response, ref index, false), 65535);
                    cli.SetPoint = TypeConverter.ToDouble(response, ref index);
                    if (Server.OperatingSystem == OperatingSystem.Esld && VersionProtocol >= new Version(1, 74))
                    {
                        // Passes the local DateTime just built, which is null when any of its
                        // parts was null.
                        cli.DateTimeUtc = GetDateTimeUtc(response, ref index, cli.DateTime);
                    }
                }
            }
            return result;
        }

        /// <remarks>PLANTPAR</remarks>
        public async Task<List<ControlType>> ReadSetPointAsync()
        {
            // Only the first response is used, and First() throws InvalidOperationException when
            // there are none; every byte of it, from offset 0 and with no error check, becomes one
            // ControlType entry.
            var result = new List<ControlType>();
            var responses = await AcquireResponsesAsync(CreateRequest(124, ProtocolMessageName.PLANTPAR));
            var response = responses.First();
            foreach (var byt in response)
                result.Add((ControlType)byt);
            return result;
        }

        /// <remarks>PLANTVERS</remarks>
        public async Task<IEnumerable<DeviceSoftwareDescription>> ReadDeviceSoftwareDescriptionAsync(ControlType controlType)
        {
            var result = new List<DeviceSoftwareDescription>();
            // The control type is sent as a one-byte payload and also selects the record layout
            // below.
            var deviceSoftwareRequest = CreateRequest(new byte[] { (byte)controlType }, 97, ProtocolMessageName.PLANTVERS);
            var responses = await AcquireResponsesAsync(deviceSoftwareRequest);
            var output = responses.First();
            // Parsing starts at offset 2, skipping the first two bytes without an error check.
            var index = 2;

            // Records are read until index reaches the end of the buffer; the loop relies on each
            // pass moving index forward.
            while (index < output.Length)
            {
                result.Add(new DeviceSoftwareDescription
                {
                    Name = TypeConverter.ToString(output, ref index, 12).Trim(),
                    IdxDisplay = TypeConverter.ToUInt16(output, ref index)
                });
                // For control types listed in _deviceSoftwareVersionTypes each record carries 14
                // more bytes, which are skipped so the next record starts at the right offset.
                if (_deviceSoftwareVersionTypes.ContainsKey(controlType))
                {
                    index += 14;
                }
            }
            return result;
        }

        /// <remarks>REMOTE_COM_INI</remarks>
        public async Task<IEnumerable<LoginLog>> ReadLoginLogAsync()
        {
            // Reads the login history returned by one REMOTE_COM_INI request and gives one
            // LoginLog per entry.
            var result = new List<LoginLog>();
            var responses = await AcquireResponsesAsync(CreateRequest(91, ProtocolMessageName.REMOTE_COM_INI));
            var output = responses.First();
            var index = 0;
            // The error check and the entry count both use offset 0, since index is not advanced
            // between them.
            CheckErrorCode(output, index);
            // The count is one byte, so at most 255 entries are read; a count of zero gives an
            // empty list.
            var number = TypeConverter.ToByte(output, ref index);
            for (int i = 0; i < number; i++)
            {
                var loginLog = new LoginLog
                {
                    UserName = TypeConverter.ToString(output, ref index, StringLength.VarChat20)
                };
                // The entry is listed before its other fields are read; the assignments below fill
                // the same object.
                result.Add(loginLog);
                // Skips 22 bytes that follow the user name and are not mapped.
                index += 22;
                loginLog.Address = TypeConverter.ToByte(output, ref index);
                loginLog.DateTime = ToDateTime3(output, ref index);
                // The client id is read as a UInt16 with false passed as the third argument, then
                // cast to IdClient.
                loginLog.IdClient = (IdClient)TypeConverter.ToUInt16(output, ref index, false);
                // The client version is decoded by CommunicationProtocol.ToVersion2, which
                // advances index past its bytes like the other readers.
                loginLog.VersionClient = CommunicationProtocol.ToVersion2(output, ref index);
            }
            return result;
        }
    }
}
