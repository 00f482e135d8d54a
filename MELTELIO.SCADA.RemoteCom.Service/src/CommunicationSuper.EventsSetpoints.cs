/*
 * Sends request frames to the controllers and decodes the byte-array replies into DTOs. This
 * covers real-time and logged events, status information with additional data, setpoint control,
 * schedules, cluster and individual setpoints, and OPC and IEC 61400 configuration. Most methods
 * build a payload, usually starting with a plant or device id, and wrap it with CreateRequest or
 * CreateRequestsRange together with a command code and a group constant. They then await
 * AcquireResponsesAsync and walk each reply with an int cursor that the TypeConverter helpers
 * advance by ref. The reads must follow the reply's byte layout exactly, because dropping or
 * reordering one shifts every later field. The range-based log reads also update the Range the
 * caller passes in.
 */
using MELTELIO.SCADA.RemoteCom.Dto;
using sm = MELTELIO.SignalMetadata.SignalMetadata;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MELTELIO.SCADA.RemoteCom.Service
{
    public partial class CommunicationSuper : CommunicationExtended
    {
        /// <summary>
        /// Hands the ids straight to ReadAnlaysAsync and returns its list unchanged.
        /// </summary>
        public async Task<List<ControllerFcuE2>> AcquireControllersFcuE2RtAsync(IEnumerable<byte> idsFcuE2)
        {
            return await ReadAnlaysAsync(idsFcuE2);
        }

        /// <summary>
        /// Single-id overload: wraps the id in a one-element array, calls the list overload and
        /// returns the first element. If no data comes back, First throws
        /// InvalidOperationException.
        /// </summary>
        public async Task<Iface4FcuE2> AcquirIface4FcuE2RtAsync(byte idFcuE2)
        {
            return (await AcquirIface4FcuE2RtAsync(new[] { idFcuE2 })).First();
        }

        /// <summary>
        /// Delegates to OnlineDataFcuE2Async, so the result holds whatever that method returns for
        /// the given ids.
        /// </summary>
        public async Task<List<Iface4FcuE2>> AcquirIface4FcuE2RtAsync(IEnumerable<byte> idsFcuE2)
        {
            return await OnlineDataFcuE2Async(idsFcuE2);
        }

        // Events

        public async Task<Event> AcquireEventRtAsync(byte idWec)
        {
            // Wraps the single id into a one-element array and returns the first decoded event.
            // First throws if the list overload returns nothing.
            return (await AcquireEventsRtAsync(new [] { idWec })).First();
        }

        /// <summary>
        /// Acquire events from the controllers
        /// </summary>
        /// <param name="idsWec">The IDs of the controllers</param>
        /// <returns>The values</returns>
        public async Task<List<Event>> AcquireEventsRtAsync(IEnumerable<byte> idsWec)
        {
            // Builds one request per id, each with a one-byte payload holding only that id. Each
            // response is then decoded into one Event in the order the responses are returned.
            List<Event> eventsRt = new List<Event>();
            var requests = from idWec in idsWec
                           let bytes = new List<byte> { idWec }
                           select CreateRequest(bytes, 0x89, PLANTEVENT);
            var responses = await AcquireResponsesAsync(requests.ToList());
            foreach (byte[] response in responses)
            {
                // Decoding starts at offset 1. CheckErrorCode gets the cursor by value, so the
                // explicit increment is what steps past the checked byte before the status fields.
                int idx = 1;
                CheckErrorCode(response, idx);
                ++idx;
                Event eventRt = new Event
                {
                    StatusMain = TypeConverter.ToUInt16(response, ref idx, false),
                    StatusAdditional = TypeConverter.ToUInt16(response, ref idx, false),
                    IsErrorMsg = TypeConverter.ToBool(response, ref idx),
                    InfoMain = TypeConverter.ToUInt16(response, ref idx, false),
                    InfoAdditional = TypeConverter.ToUInt16(response, ref idx, false),
                    IsWarnMsg = TypeConverter.ToBool(response, ref idx),
                    IsService = TypeConverter.ToBool(response, ref idx),
                    IdUser = TypeConverter.ToUInt16(response, ref idx, false)
                };
                // These two trailing fields are not stored directly on the Event. They decide
                // which of the two branches below changes it.
                byte safeOperation = TypeConverter.ToByte(response, ref idx);
                UInt16 timeSafetyOperation = TypeConverter.ToUInt16(response, ref idx, false);
                // Example: safeOperation 3 with timeSafetyOperation 0 overwrites the decoded
                // statuses with main 240 and additional 3. Any other combination keeps the decoded
                // statuses, and only the short-term communication flag is derived. For example,
                // safeOperation 1 with time 5 sets the flag to true.
                if (safeOperation > 1 && timeSafetyOperation == 0)
                {
                    eventRt.StatusMain = 240;
                    eventRt.StatusAdditional = safeOperation;
                }
                else
                {
                    eventRt.IsErrorCommunicationShortTerm = timeSafetyOperation != 0;
                }
                eventsRt.Add(eventRt);
            }
            return eventsRt;
        }

        /// <summary>
        /// Acuquire the log events from the controller
        /// </summary>
        /// <param name="range">The range with the timestamps of the events</param>
        /// <param name="idDevice">The ID of the controller</param>
        /// <returns>The events</returns>
        public async Task<IEnumerable<Event>> AcquireEventsAsync(Range range, byte idDevice)
        {
            // Each block response carries its own entry count, so the result can span several
            // blocks. The range object is updated with each block's data as it is parsed.
            var events = new List<Event>();
            var informations = new List<byte>();
            // On STL servers with protocol 1.74 or later, an extra option byte of 1 is sent. The
            // same condition at the end of each entry then reads an additional UTC timestamp. Both
            // checks must stay identical, otherwise the cursor drifts by the size of that
            // timestamp on every entry.
            if (Server.OperatingSystem == Dto.OperatingSystem.STL && VersionProtocol >= new Version(1, 74))
            {
                informations.Add(1);
            }
            var requests = CreateRequestsRange(range, 0x8D, PLANTEVENT, new List<byte> { idDevice }, optionals: informations);
            var responses = await AcquireResponsesAsync(requests);
            foreach (byte[] response in responses)
            {
                int idx = 1;
                CheckErrorCode(response, idx);
                // UpdateRange reads the block header from the cursor and sets
                // CntEntriesPerBlockResponse, which bounds the entry loop below. It also moves the
                // cursor to the first entry.
                UpdateRange(range, response, ref idx);
                UInt16 idEntry = 0;
                while (idEntry < range.CntEntriesPerBlockResponse)
                {
                    Event lEvent = new Event
                    {
                        DateTime = ToDateTime(response, ref idx),
                        IdUser = TypeConverter.ToUInt16(response, ref idx, false),
                        StatusMain = TypeConverter.ToUInt16(response, ref idx, false),
                        StatusAdditional = TypeConverter.ToUInt16(response, ref idx, false),
                        IsService = TypeConverter.ToBool(response, ref idx),
                        IsErrorMsg = TypeConverter.ToBool(response, ref idx),
                        InfoMain = TypeConverter.ToUInt16(response, ref idx, false),
                        InfoAdditional = TypeConverter.ToUInt16(response, ref idx, false),
                        IsWarnMsg = TypeConverter.ToBool(response, ref idx),
                        IsAdditionalInformation = TypeConverter.ToBool(response, ref idx),
                        IsTrigLogEvent = TypeConverter.ToBool(response, ref idx),
                        MeasurementValue = TypeConverter.ToDouble(response, ref idx)
                    };
                    events.Add(lEvent);

                    // The UTC time is read after MeasurementValue because that is where it sits in
                    // the entry. It is derived with the local DateTime just decoded.
                    if (Server.OperatingSystem == Dto.OperatingSystem.STL && VersionProtocol >= new Version(1, 74))
                    {
                        lEvent.DateTimeUtc = GetDateTimeUtc(response, ref idx, lEvent.DateTime);
                    }
                    ++idEntry;
                }
            }
            return events;
        }

        /// <summary>
        /// Acquire the log status information and additional data from the controller
        /// </summary>
        /// <param name="range">The range with the timestamps of the data</param>
        /// <param name="idPlant">The ID of the controller</param>
        /// <returns>The values</returns>
        public async Task<IEnumerable<StatusInfoAdditionalData>> AcquireStatusInfoAdditionalDatesAsync(Range range, byte idPlant)
        {
            // Same block and entry walk as the event log, but each entry ends with a variable
            // count of values stored in a fixed-size area.
            var statusInfoAdditionalDates = new List<StatusInfoAdditionalData>();
            var requests = CreateRequestsRange(range, 0x93, PLANTEVENT, new List<byte> { idPlant });
            var responses = await AcquireResponsesAsync(requests);
            foreach (byte[] response in responses)
            {
                int idx = 1;
                CheckErrorCode(response, idx);
                UpdateRange(range, response, ref idx);
                UInt16 idEntry = 0;
                while (idEntry < range.CntEntriesPerBlockResponse)
                {
                    var statusInfoAdditionalDatum = new StatusInfoAdditionalData
                    {
                        DateTime = ToDateTime(response, ref idx),
                        Error = TypeConverter.ToByte(response, ref idx),
                        StatusMain = TypeConverter.ToUInt16(response, ref idx, false),
                        StatusAdditional = TypeConverter.ToUInt16(response, ref idx, false),
                        IsErrorMsg = TypeConverter.ToBool(response, ref idx),
                        InfoMain = TypeConverter.ToUInt16(response, ref idx, false),
                        InfoAdditional = TypeConverter.ToUInt16(response, ref idx, false),
                        IsWarnMsg = TypeConverter.ToBool(response, ref idx),
                        IsLeave = TypeConverter.ToBool(response, ref idx),
                        IdValue = TypeConverter.ToByte(response, ref idx)
                    };
                    statusInfoAdditionalDates.Add(statusInfoAdditionalDatum);

                    // The count is clamped to 10 because Values always has exactly ten slots.
                    // Slots beyond the count stay null.
                    byte cntValues = Math.Min(TypeConverter.ToByte(response, ref idx), (byte)10);
                    statusInfoAdditionalDatum.Values = new double?[10];
                    for (int i = 0; i < cntValues; i++)
                    {
                        statusInfoAdditionalDatum.Values[i] = TypeConverter.ToDouble(response, ref idx);
                    }
                    // Skips the unused value slots so the next entry starts at a fixed offset.
                    // Example: a count of 3 reads 24 bytes, then skips (10 - 3) * 8 = 56 bytes. A
                    // reported count of 12 is clamped to 10 and skips nothing.
                    idx += (10 - cntValues) * 8;
                    ++idEntry;
                }
            }
            return statusInfoAdditionalDates;
        }

        /// <summary>
        /// Acquire the versions of the status information and additional data from the controller
        /// </summary>
        /// <returns>The versions</returns>
        public async Task<VersionStatusInfoAdditional> AcquireVersionStatusInfoAdditionalAsync()
        {
            // The request has no payload, and only the first response is used.
            byte[] response = (await AcquireResponsesAsync(CreateRequest(0x94, PLANTEVENT))).First();
            // Parsing starts at offset 0. The error check does not move the cursor, so the two
            // versions are read from the same starting offset that was checked.
            int idx = 0;
            CheckErrorCode(response, idx);
            return new VersionStatusInfoAdditional
            {
                VersionDescription = ToVersion(response, ref idx),
                VersionAssignment = ToVersion(response, ref idx)
            };
        }

        /// <summary>
        /// Acquire the additional information about an event from the controller
        /// </summary>
        /// <param name="idPlant">The ID of the controller</param>
        /// <param name="dateTime">The datetime of the event</param>
        /// <returns>The additional information</returns>
        public async Task<String> AcquireEventAdditionalInformationAsync(byte idPlant, DateTime dateTime)
        {
            // The payload is the plant id followed by the event time encoded to second resolution,
            // which identifies the event in the controller.
            var bytes = new List<byte> { idPlant };
            bytes.AddRange(GetBytes(dateTime, Intervals.Second));
            byte[] response = (await AcquireResponsesAsync(CreateRequest(bytes, 0x55, PLANTEVENT))).First();
            int idx = 0;
            CheckErrorCode(response, idx);
            // Skips 8 bytes from the start of the reply before the text is read.
            idx += 8;
            return TypeConverter.ToString(response, ref idx);
        }

        // Controlling of Setpoints

        /// <summary>
        /// Acquire the current, loaded and nominal setpoints from the controllers
        /// </summary>
        /// <returns>The setpoints from max. 5 controllers</returns>
        public async Task<IEnumerable<SetpointSetCtrlDevice>> AcquireSetpointsSetCtrlDeviceAsync()
        {
            List<SetpointSetCtrlDevice> setpointsSetCtrlDevice = new List<SetpointSetCtrlDevice>();
            // One request with no payload returns the data for five controllers in a fixed layout,
            // so exactly five entries are produced regardless of how many are in use.
            byte[] response = (await AcquireResponsesAsync(CreateRequest(0x36, CTRPARA))).First();
            int idx = 0;
            CheckErrorCode(response, idx);
            const int cnt = 5;
            for (int i = 0; i < cnt; i++)
            {
                // Each block starts with the quality flag. The cursor is then moved 7 bytes
                // further before the first 8-byte value. With the listed 17 values, one block
                // spans 8 + 17 * 8 = 144 bytes.
                bool isQuality = TypeConverter.ToBool(response, ref idx);
                idx += 7;

                // SetpointCurrentPowerAct		=>  8Bytes
                // SetpointLoadedPowerAct		=>  8Bytes
                // NominalPowerAct			=>	8Bytes

                // SetpointCurrentPowerReact		=>	8Bytes
                // SetpointLoadedPowerReact		=>	8Bytes
                // NominalPowerReact			=>	8Bytes
                // SetpointCurrentPowerReact_PowerAct	=>	8Bytes
                // SetpointLoadedPowerReact_PowerAct	=>	8Bytes

                // SetpointCurrentVoltage		=>	8Bytes
                // SetpointLoadedVoltage		=>  8Bytes
                // NominalVoltage			=>	8Bytes

                // SetpointCurrentPowerActFreq		=>	8Bytes
                // SetpointLoadedPowerActFreq		=>	8Bytes

                // CurrentModePowerAct			=>	8Bytes
                // LoadedModePowerAct			=>  8Bytes
                // CurrentModePowerReact		=>	8Bytes
                // LoadedModePowerReact		=>	8Bytes
                setpointsSetCtrlDevice.Add(new SetpointSetCtrlDevice
                {
                    IsQuality = isQuality,
                    SetpointCurrentPowerAct = TypeConverter.ToDouble(response, ref idx),
                    SetpointLoadedPowerAct = TypeConverter.ToDouble(response, ref idx),
                    NominalPowerAct = TypeConverter.ToDouble(response, ref idx),
                    SetpointCurrentPowerReact = TypeConverter.ToDouble(response, ref idx),
                    SetpointLoadedPowerReact = TypeConverter.ToDouble(response, ref idx),
                    NominalPowerReact = TypeConverter.ToDouble(response, ref idx),
                    SetpointCurrentPowerReact_PowerAct = TypeConverter.ToDouble(response, ref idx),
                    SetpointLoadedPowerReact_PowerAct = TypeConverter.ToDouble(response, ref idx),
                    SetpointCurrentVoltage = TypeConverter.ToDouble(response, ref idx),
                    SetpointLoadedVoltage = TypeConverter.ToDouble(response, ref idx),
                    NominalVoltage = TypeConverter.ToDouble(response, ref idx),
                    SetpointCurrentPowerActFreq = TypeConverter.ToDouble(response, ref idx),
                    SetpointLoadedPowerActFreq = TypeConverter.ToDouble(response, ref idx),
                    CurrentModePowerAct = (byte)TypeConverter.ToDouble(response, ref idx),
                    LoadedModePowerAct = (byte)TypeConverter.ToDouble(response, ref idx),
                    CurrentModePowerReact = (byte)TypeConverter.ToDouble(response, ref idx),
                    LoadedModePowerReact = (byte)TypeConverter.ToDouble(response, ref idx)
                });
            }
            return setpointsSetCtrlDevice;
        }

        /// <summary>
        /// Set the setpoints for the controller (SetpointCurrentPowerAct, SetpointCurrentPowerReact, SetpointCurrentPowerReact_PowerAct, SetpointCurrentVoltage, SetpointCurrentPowerActFreq, CurrentModePowerAct, CurrentModePowerReact).
        /// </summary>
        /// <param name="setpointSetCtrlDevice">The setpoints</param>
        public async Task CreateSetpointSetCtrlDeviceAsync(SetpointSetCtrlDevice setpointSetCtrlDevice)
        {
            // The payload is the plant id followed by seven 8-byte doubles in the platform byte
            // order of BitConverter, 57 bytes in total. The order must match the command's layout.
            // Every nullable is unwrapped with Value, so a null field throws
            // InvalidOperationException before anything is sent.
            var bytes = new List<byte> { setpointSetCtrlDevice.IdPlant };
            // SetpointCurrentPowerAct
            bytes.AddRange(BitConverter.GetBytes(setpointSetCtrlDevice.SetpointCurrentPowerAct.Value));
            // SetpointCurrentPowerReact.
            bytes.AddRange(BitConverter.GetBytes(setpointSetCtrlDevice.SetpointCurrentPowerReact.Value));
            // SetpointCurrentPowerReact_PowerAct
            bytes.AddRange(BitConverter.GetBytes(setpointSetCtrlDevice.SetpointCurrentPowerReact_PowerAct.Value));
            // SetpointCurrentVoltage
            bytes.AddRange(BitConverter.GetBytes(setpointSetCtrlDevice.SetpointCurrentVoltage.Value));
            // SetpointCurrentPowerActFreq
            bytes.AddRange(BitConverter.GetBytes(setpointSetCtrlDevice.SetpointCurrentPowerActFreq.Value));
            // CurrentModePowerAct
            bytes.AddRange(BitConverter.GetBytes((double)setpointSetCtrlDevice.CurrentModePowerAct.Value));
            // CurrentModePowerReact
            bytes.AddRange(BitConverter.GetBytes((double)setpointSetCtrlDevice.CurrentModePowerReact.Value));

            byte[] response = (await AcquireResponsesAsync(CreateRequest(bytes, 0x37, CTRPARA))).First();
            // The error code is checked at offset 1 of the reply.
            CheckErrorCode(response, 1);
        }

        /// <summary>
        /// Set the scheduled setpoints for the controller (SetpointCurrentPowerAct, SetpointCurrentPowerReact, SetpointCurrentPowerReact_PowerAct, SetpointCurrentVoltage, SetpointCurrentPowerActFreq).
        /// </summary>
        /// <param name="scheduleSetpoint">The setpoints</param>
        public async Task CreateScheduleSetpointsAsync(ScheduleSetpoint scheduleSetpoint)
        {
            // Each setpoint is encoded with a scale factor. The same factor is passed to
            // ToSetpoint in AcquireSetpointsScheduledAsync for that field, so a factor changed
            // here must change there too. The execution time is appended last at second
            // resolution. DateTime.Value throws if it is null.
            var bytes = new List<byte> { scheduleSetpoint.IdPlant };
            // PowerActiveRel
            bytes.AddRange(ProvideBytesSetpoint(scheduleSetpoint.PowerActiveRel, 327.67));
            // PowerReactiveRel
            bytes.AddRange(ProvideBytesSetpoint(scheduleSetpoint.PowerReactiveRel, 327.67));
            // PowerReactive_PowerActive
            bytes.AddRange(ProvideBytesSetpoint(scheduleSetpoint.PowerReactive_PowerActive, 32.767));
            // Voltage
            bytes.AddRange(ProvideBytesSetpoint(scheduleSetpoint.Voltage, 327.67));
            // FrequencyPower
            bytes.AddRange(ProvideBytesSetpoint(scheduleSetpoint.FrequencyPower, 327.67));
            // ModePowerActive
            bytes.AddRange(ProvideBytesSetpoint(scheduleSetpoint.ModePowerActive, 255));
            // ModeReactivePower
            bytes.AddRange(ProvideBytesSetpoint(scheduleSetpoint.ModeReactivePower, 255));
            // DateTime
            bytes.AddRange(GetBytes(scheduleSetpoint.DateTime.Value, Intervals.Second));

            byte[] response = (await AcquireResponsesAsync(CreateRequest(bytes, 0x38, CTRPARA))).First();
            CheckErrorCode(response, 1);
        }

        /// <summary>
        /// Delete a scheduled setpoint in the controller.
        /// </summary>
        public async Task DeleteScheduleSetpointsAsync(byte idPlant, byte idx)
        {
            // Uses the same command code as creating a schedule and differs only in the payload:
            // plant id and entry index.
            byte[] response = (await AcquireResponsesAsync(CreateRequest(new byte[] { idPlant, idx }, 0x38, CTRPARA))).First();
            CheckErrorCode(response, 1);
        }

        /// <summary>
        /// Delete all scheduled setpoints in the controller.
        /// </summary>
        public async Task DeleteAllScheduleSetpointsAsync(byte idPlant)
        {
            // The same delete request, with 0xFF in the index position.
            byte[] response = (await AcquireResponsesAsync(CreateRequest(new byte[] { idPlant, 0xFF }, 0x38, CTRPARA))).First();
            CheckErrorCode(response, 1);
        }

        public async Task<IEnumerable<ScheduleSetpoint>> AcquireScheduleSetpointsAsync(byte idPlant)
        {
            // Delegates to the list overload with a single-element array. All scheduled entries of
            // that plant are returned.
            return await AcquireSetpointsScheduledAsync(new byte[] { idPlant });
        }

        /// <summary>
        /// Get all scheduled setpoints in the controller.
        /// </summary>
        public async Task<IEnumerable<ScheduleSetpoint>> AcquireSetpointsScheduledAsync(IEnumerable<byte> idsPlant)
        {
            var setpointsScheduled = new List<ScheduleSetpoint>();
            // One request per plant, each with payload plant id and 0xFF.
            var requests = from idPlant in idsPlant
                           let bytes = new List<byte> { idPlant, 0xFF }
                           select CreateRequest(bytes, 0x39, CTRPARA);
            var responses = await AcquireResponsesAsync(requests.ToList());
            foreach (var response in responses)
            {
                // Each reply starts with the plant id, then one byte that is skipped, then the
                // entry count. A count of 0 yields no entries for that plant.
                int idx = 0;
                byte idPlant = TypeConverter.ToByte(response, ref idx);
                ++idx;
                byte count = TypeConverter.ToByte(response, ref idx);
                for (byte i = 0; i < count; ++i)
                {
                    // Idx is the entry's position within this plant's reply, starting at 0. It is
                    // not read from the reply.
                    var scheduleSetpoint = new ScheduleSetpoint { Idx = i, IdPlant = idPlant, DateTime = ToDateTime(response, ref idx) };
                    setpointsScheduled.Add(scheduleSetpoint);
                    // One byte is skipped after the time and three after the fixed-length user
                    // name, so that each setpoint field is read at its place in the entry.
                    ++idx;
                    scheduleSetpoint.UserName = TypeConverter.ToString(response, ref idx, StringLength.VarChat20);
                    idx += 3;
                    // The arguments after the cursor are a lower bound, an upper bound and the
                    // scale factor. The factors mirror those passed to ProvideBytesSetpoint in
                    // CreateScheduleSetpointsAsync. For example, 327.67 is used for the relative
                    // powers and 32.767 for the reactive-to-active ratio with bounds -3 to 3.
                    scheduleSetpoint.PowerActiveRel = ToSetpoint(response, ref idx, 0, 100, 327.67);
                    scheduleSetpoint.PowerReactiveRel = ToSetpoint(response, ref idx, 0, 100, 327.67);
                    scheduleSetpoint.PowerReactive_PowerActive = ToSetpoint(response, ref idx, -3, 3, 32.767);
                    scheduleSetpoint.Voltage = ToSetpoint(response, ref idx, 0, 200, 327.67);
                    scheduleSetpoint.FrequencyPower = ToSetpoint(response, ref idx, 0, 100, 327.67);
                    scheduleSetpoint.ModePowerActive = ToSetpoint(response, ref idx, 0, 254, 255);
                    scheduleSetpoint.ModeReactivePower = ToSetpoint(response, ref idx, 0, 254, 255);
                }
            }
            return setpointsScheduled;
        }

        /// <summary>
        /// Acquire the values of the cluster setpoints.
        /// </summary>
        /// <returns>The values of the cluster setpoints</returns>
        public async Task<float[]> AcquireClusterSetpointAsync(byte idFcu)
        {
            // 8 cluster
            float[] clusterSetpoints = new float[8];
            // The request carries only the device id. The reply is read from offset 0 as eight
            // consecutive floats, one per cluster, in cluster order.
            byte[] response = (await AcquireResponsesAsync(CreateRequest(new[] { idFcu }, 0xCA, SETPCTR))).First();
            int idx = 0;
            CheckErrorCode(response, idx);
            for (int i = 0; i < clusterSetpoints.Length; ++i)
            {
                clusterSetpoints[i] = TypeConverter.ToFloat(response, ref idx);
            }
            return clusterSetpoints;
        }

        /// <summary>
        /// Update the value of the cluster setpoint.
        /// </summary>
        public async Task UpdateClusterSetpointAsync(byte idCluster, float setpoint)
        {
            // The payload is the cluster id followed by the 4-byte float in BitConverter byte
            // order.
            var bytes = new List<byte> { idCluster };
            bytes.AddRange(BitConverter.GetBytes(setpoint));
            byte[] response = (await AcquireResponsesAsync(CreateRequest(bytes, 0xC9, SETPCTR))).First();
            // The error code is checked at offset 0 of the reply.
            CheckErrorCode(response, 0);
        }

        /// <summary>
        /// Update the value of the individual setpoint.
        /// </summary>
        public async Task UpdateIndividualSetpointAsync(byte idPlant, float setpoint)
        {
            // The payload layout is the same as for a cluster setpoint, id and then a 4-byte
            // float, but with a different command code.
            var bytes = new List<byte> { idPlant };
            bytes.AddRange(BitConverter.GetBytes(setpoint));
            byte[] response = (await AcquireResponsesAsync(CreateRequest(bytes, 0xCC, SETPCTR))).First();
            CheckErrorCode(response, 0);
        }

        /// <summary>
        /// Acquire the value of the individual setpoint.
        /// </summary>
        public async Task<float> AcquireIndividualSetpointAsync(byte idPlant)
        {
            // The reply is read from offset 0 and holds a single float.
            byte[] response = (await AcquireResponsesAsync(CreateRequest(new byte[] { idPlant }, 0xCD, SETPCTR))).First();
            int idx = 0;
            CheckErrorCode(response, idx);
            return TypeConverter.ToFloat(response, ref idx);
        }

        /// <summary>
        /// Acquire the OPC configuration.
        /// </summary>
        /// <returns>The OPC configuration</returns>
        public async Task<CfgOpc> AcquireCfgOpcAsync()
        {
            // The request has no payload. The fixed fields are read in order: type, user level,
            // port and the offset to UTC in minutes.
            byte[] response = (await AcquireResponsesAsync(CreateRequest(0x76, OPC))).First();
            int idx = 0;
            CheckErrorCode(response, idx);
            var cfgOpc = new CfgOpc
            {
                TypeOpc = TypeConverter.ToByte(response, ref idx),
                UserLevel = TypeConverter.ToByte(response, ref idx),
                Port = TypeConverter.ToUInt16(response, ref idx, false),
                MinuteOffsetUtc = TypeConverter.ToInt32(response, ref idx, false)
            };
            // The address area always has ten fixed 24-length string slots. The cursor moves by
            // the same amount whether a slot is filled or empty, and only non-empty strings are
            // added.
            foreach (var ip in Enumerable.Range(0, 10).Select(i => $"{i}.0.0.0"))
            {
                string address = TypeConverter.ToString(response, ref idx, 24);
                if (!string.IsNullOrEmpty(address))
                {
                    cfgOpc.IpAddresses.Add(address);
                }
            }
            return cfgOpc;
        }

        /// <summary>
        /// Acquire the Iec61400 configurations.
        /// </summary>
        /// <returns>The configurations</returns>
        public async Task<IEnumerable<CfgIec61400>> AcquireCfgsIec61400Async()
        {
            var cfgsIec61400 = new List<CfgIec61400>();
            // Queries plant ids 1 through the WEC count of the signal metadata one at a time. Each
            // call is awaited before the next starts, and results are kept in id order.
            for (byte idPlant = 1; idPlant <= (byte)sm.WEC.Count; ++idPlant)
            {
                cfgsIec61400.Add(await AcquireCfgIec61400Async(idPlant));
            }
            return cfgsIec61400;
        }
    }
}
