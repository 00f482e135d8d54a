using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.RemoteCom.Service
{
    public partial class CommunicationSuper : CommunicationExtended
    {
        /// <summary>
        /// Reads the control log descriptions; the entry layout depends on operating system and
        /// protocol (see ReadControlLogDescriptionAsync).
        /// </summary>
        public async Task<IEnumerable<ControlLogDescription>> AcquireControlLogDescriptions(Range range, Dto.OperatingSystem operatingSystem, Version protocol)
        {
            return await ReadControlLogDescriptionAsync(range, operatingSystem, protocol);
        }

        public async Task<IEnumerable<ControlLogInterface>> AcquireControlLogInterfaces(Range range)
        {
            return await ReadControlLogInterfaceAsync(range);
        }

        public async Task<IEnumerable<ControlLogEnum>> AcquireControlLogEnums(Range range)
        {
            return await ReadControlLogEnumAsync(range);
        }

        public async Task<IEnumerable<ProcessDescription>> AcquireProcessDescriptionAsync(Range range)
        {
            var processDescriptions = new List<ProcessDescription>();
            // One range request set with code 137 on the SCADA protocol; the range may span
            // several response blocks, and each block is decoded on its own with its index reset
            // to 0.
            var responses = await AcquireResponsesAsync(CreateRequestsRange(range, 137, CommunicationProtocol.SCADA));

            foreach (var response in responses)
            {
                var idx = 0;
                // CheckErrorCode gets idx by value, so the index is not moved; UpdateRange then
                // reads the header, including the plant id, from the same start.
                CheckErrorCode(response, idx);
                UpdateRange(range, response, ref idx, withIdPlant: true, groupEntries: false);

                // The loop bound comes from the header just read by UpdateRange, so it can differ
                // from block to block; each entry is an id byte followed by a name field of fixed
                // length 26, trimmed of padding.
                for (ushort cntEntries = 0; cntEntries < range.CntEntriesPerBlockResponse; cntEntries++)
                {
                    processDescriptions.Add(new ProcessDescription
                    {
                        Id = response.ToByte(ref idx),
                        Name = response.ToString(ref idx, 26).Trim(),
                    });
                }
            }

            return processDescriptions;
        }

        public async Task<Version> AcquireVersionControlLogDescription()
        {
            // Unlike the range reads, these version queries send one request and decode only the
            // first response, reading the four-part version straight from offset 0.
            var response = (await AcquireResponsesAsync(CreateRequest(167, CommunicationProtocol.SCADA))).First();
            var idx = 0;
            return CommunicationProtocol.ToVersion4(response, ref idx);
        }

        public async Task<Version> AcquireVersionControlLogInterface()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(170, CommunicationProtocol.SCADA))).First();
            var idx = 0;
            return CommunicationProtocol.ToVersion4(response, ref idx);
        }

        public async Task<Version> AcquireVersionControlLogEnum()
        {
            var response = (await AcquireResponsesAsync(CreateRequest(171, CommunicationProtocol.SCADA))).First();
            var idx = 0;
            return CommunicationProtocol.ToVersion4(response, ref idx);
        }

        public async Task<DeviceSoftwareChange> AcquireDeviceSoftwareChangesLatestAsync(byte idPlant, ControlType controlType)
        {
            // Single-plant form of the batch overload below; First throws if no response arrives.
            return (await AcquireDeviceSoftwareChangesLatestAsync(new byte[] { idPlant }, controlType)).First();
        }

        public async Task<IEnumerable<DeviceSoftwareChange>> AcquireDeviceSoftwareChangesLatestAsync(IEnumerable<byte> idsPlant, ControlType controlType)
        {
            var deviceSoftwareChangeLatest = new List<DeviceSoftwareChange>();
            // One request per plant, each carrying only that plant id as payload, sent with the
            // latest-change function code to PLANTVERS.
            var requests = idsPlant.Select(idPlant => new List<byte> { idPlant }).Select(bytes => CreateRequest(bytes, CommunicationProtocol.FunctionCodeDeviceSoftwareChangeLatest, PLANTVERS)).ToList();

            var responses = await AcquireResponsesAsync(requests);
            foreach (var response in responses)
            {
                var idx = 0;

                // The error check looks at offset 0 without moving idx, and the device id is then
                // read from that same first byte.
                CheckErrorCode(response, idx);
                var deviceSoftwareChange = new DeviceSoftwareChange
                {
                    IdDevice = response.ToByte(ref idx),
                };

                deviceSoftwareChangeLatest.Add(deviceSoftwareChange);
                // Skips one byte between the device id and the change date.
                idx++;

                deviceSoftwareChange.DateTime = ToDate(response, ref idx);
                deviceSoftwareChange.CodeError = response.ToByte(ref idx);
                // The record count is a single byte here, while the range variant below reads it
                // as a UInt16.
                var cntDeviceSoftware = response.ToByte(ref idx);
                deviceSoftwareChange.DeviceSoftware.AddRange(ToDeviceSoftware(response, ref idx, cntDeviceSoftware, deviceSoftwareChange.IdDevice, controlType));
            }
            return deviceSoftwareChangeLatest;
        }

        public async Task<IEnumerable<DeviceSoftwareDescription>> AcquireDeviceSoftwareDescriptionsAsync(ControlType controlType)
        {
            return await ReadDeviceSoftwareDescriptionAsync(controlType);
        }

        public async Task<IEnumerable<DeviceSoftwareChange>> AcquireDeviceSoftwareChangesAsync(Range range, byte idDevice, ControlType controlType)
        {
            var deviceSoftwareChanges = new List<DeviceSoftwareChange>();
            // Code 99 on PLANTVERS with the device id as extra payload; the device id is not read
            // back from the response, so the one passed in is used for every record.
            var responses = await AcquireResponsesAsync(CreateRequestsRange(range, 99, PLANTVERS, new List<byte> { idDevice }));

            foreach (var response in responses)
            {
                // Decoding starts at offset 1; the error check and the range header both begin
                // there.
                var idx = 1;
                CheckErrorCode(response, idx);
                UpdateRange(range, response, ref idx, withIdPlant: false, groupEntries: false);
                // One software count is read per response block and used for every change entry in
                // that block.
                var cntDeviceSoftware = response.ToUInt16(ref idx);

                for (ushort cntEntries = 0; cntEntries < range.CntEntriesPerBlockResponse; cntEntries++)
                {
                    var deviceSoftwareChange = new DeviceSoftwareChange
                    {
                        DateTime = ToDate(response, ref idx),
                        CodeError = response.ToByte(ref idx),
                    };
                    deviceSoftwareChanges.Add(deviceSoftwareChange);
                    // Skips the byte between the error code and the first software record,
                    // matching the layout in the latest-change reader above.
                    idx++;
                    deviceSoftwareChange.DeviceSoftware.AddRange(ToDeviceSoftware(response, ref idx, cntDeviceSoftware, idDevice, controlType));
                }
            }
            return deviceSoftwareChanges;
        }

        /// <summary>
        /// Decodes cntDeviceSoftware consecutive records into DeviceSoftware items; for control
        /// types that have an entry in _deviceSoftwareVersionTypes two records make up one item, so
        /// fewer items than records come back.
        /// </summary>
        private IEnumerable<DeviceSoftware> ToDeviceSoftware(byte[] bytes, ref int idx, ushort cntDeviceSoftware, byte idDevice, ControlType controlType)
        {
            var deviceSoftwares = new List<DeviceSoftware>();

            for (var i = 0; i < cntDeviceSoftware; i++)
            {
                var deviceSoftware = new DeviceSoftware
                {
                    DateTime = ToDate(bytes, ref idx),
                };

                var version = CommunicationProtocol.ToVersion4(bytes, ref idx);
                // When Major is 254 the Version string is not set from this record. Otherwise the
                // minor number is zero-padded, e.g. Major 3 and Minor 5 give "3.05".
                if (version.Major != 254)
                {
                    deviceSoftware.Version = $"{version.Major}.{version.Minor:00}";
                }

                if (_deviceSoftwareVersionTypes.TryGetValue(controlType, out var versionTypeIndices))
                {
                    // Consumes the next record as the second half of this item; the loop's own
                    // increment then moves past it. With a count of 4 this yields two items; with
                    // a count of 3, the second pass increments i to 3 and throws because no second
                    // record is left.
                    i++;
                    if (i >= cntDeviceSoftware)
                    {
                        throw new System.Exception($"No second version found. idDevice:{idDevice}, control type:{controlType}");
                    }
                    // Skips four bytes of the second record before its revision and version-type
                    // bytes.
                    idx += 4;
                    var revisionIndex = bytes.ToByte(ref idx);
                    var versionTypeIndex = bytes.ToByte(ref idx);

                    if (revisionIndex != 254)
                    {
                        deviceSoftware.Version += $".{revisionIndex:00}";
                        deviceSoftware.Version += versionTypeIndices.TryGetValue(versionTypeIndex, out var versionType) ? versionType : $".{versionTypeIndex:00}";
                    }
                }
                deviceSoftwares.Add(deviceSoftware);
            }

            return deviceSoftwares;
        }

        public async Task<AggregationWec> AcquireAggregationWecAsync(string nameIface = null)
        {
            // Without a name, the IFACEL interface is used; the request carries the single payload
            // byte 1 with code 120, and only the first response is decoded.
            var response = (await AcquireResponsesAsync(CreateRequest(new List<byte> { 1 }, 120, nameIface ?? IFACEL))).First();
            var idx = 0;
            CheckErrorCode(response, idx);
            // Moves past the byte just checked for an error; nine doubles follow in the order of
            // the initializer below.
            idx++;

            return new AggregationWec
            {
                PowerActiveSum = response.ToDouble(ref idx),
                PowerActiveMax = response.ToDouble(ref idx),
                PowerReactiveSum = response.ToDouble(ref idx),
                CosPhiAverage = response.ToDouble(ref idx),
                SpeedWindAverage = response.ToDouble(ref idx),
                DirectionWindAverage = response.ToDouble(ref idx),
                Availability = response.ToDouble(ref idx),
                Com = response.ToDouble(ref idx),
                CntWecs = (int)response.ToDouble(ref idx),
            };
        }

        public async Task<double?> AcquireTemperaturesNacelleAsync(byte idWec, ControlType controlType)
        {
            return (await AcquireTemperaturesNacelleAsync(new byte[] { idWec }, controlType)).First();
        }

        public async Task<List<double?>> AcquireTemperaturesNacelleAsync(IEnumerable<byte> idsWec, ControlType controlType)
        {
            var temperaturesNacelle = new List<double?>();
            // The signal is looked up by control type, category, aggregate and the name "Nacelle
            // outside", so the result depends on Configuration for that control type.
            var idSignal = Configuration.GetIdSignal(controlType, CategorySignal.Temperature, Aggregate.Average, "Nacelle outside");
            // A control type without the signal has no nacelle temperature to read: its WECs get
            // none, and their live values go on without it.
            if (idSignal == null)
            {
                // Returns one null per requested WEC, so the list still lines up with idsWec.
                return idsWec.Select(item => (double?)null).ToList();
            }
            var idSignals = new[] { idSignal.Value };

            // One bus request per WEC for the single signal; each response yields exactly one
            // entry in the result list.
            var responses = await AcquireResponsesAsync(CreateRequestsBusCom(idsWec, idSignals));

            foreach (var response in responses)
            {
                var idx = 0;

                // Skips two header bytes before the double; no error code is checked on these
                // responses.
                idx++;
                idx++;
                temperaturesNacelle.Add(response.ToDouble(ref idx));
            }

            return temperaturesNacelle;
        }

        public async Task<ParameterWec> LegacyAcquireParametersWecAsync(byte idWec)
        {
            return (await LegacyAcquireParametersWecAsync(new byte[] { idWec })).First();
        }

        public async Task<List<ParameterWec>> LegacyAcquireParametersWecAsync(IEnumerable<byte> idsWec)
        {
            var parametersWec = new List<ParameterWec>();
            // The order of these ids is the order of the doubles read below; a new signal must go
            // in the same position in both lists.
            var idSignals = new[]
            {
                (uint) 0x0104016A, // PowerSlope
                (uint) 0x0102016A, // PhaseAngle
                (uint) 0x0100016A, // Power
                (uint) 0x0106016A, // PowerControl
                (uint) 0x0108016A, // OperatingModus
                (uint) 0x010D016A, // ReactivePower_Power
                (uint) 0x010F016A, // ReactivePowerAbsolute
                (uint) 0x0111016A, // SetValReactivePower_Power
                (uint) 0x0113016A, // SetValReactivePower
                (uint) 0x0109016A, // PowerNominal
                (uint) 0x010B016A, // ReactivePowerNominal
            };

            var responses = await AcquireResponsesAsync(CreateRequestsBusCom(idsWec, idSignals));

            foreach (var response in responses)
            {
                var idx = 0;
                idx++;
                // As in the nacelle read, two header bytes come before the first double.
                idx++;

                var parameterWec = new ParameterWec
                {
                    PowerSlope = Math.Round(response.ToDouble(ref idx)),
                    PhaseAngle = response.ToDouble(ref idx),
                    Power = response.ToDouble(ref idx),
                    PowerControl = response.ToDouble(ref idx),
                    OperatingModus = (ModusOperating)(byte)response.ToDouble(ref idx),
                    ReactivePower_Power = response.ToDouble(ref idx),
                    ReactivePowerAbsolute = response.ToDouble(ref idx),
                    SetValReactivePower_Power = response.ToDouble(ref idx),
                    SetValReactivePower = response.ToDouble(ref idx),
                    PowerNominal = response.ToDouble(ref idx),
                    ReactivePowerNominal = response.ToDouble(ref idx),
                };

                parametersWec.Add(parameterWec);
            }
            return parametersWec;
        }

        public async Task LegacyUpdateParametersWecAsync(byte idWec, ParameterWec parameterWec)
        {
            // Write form of CreateRequestsBusCom: signal ids and values are paired by position, so
            // both arrays must keep the same order and length; the responses are awaited but not
            // inspected.
            await AcquireResponsesAsync(CreateRequestsBusCom(new[] { idWec }, new[]
                {
                    (uint)2167722,
                    (uint)2168010,
                    (uint)2168042,
                    (uint)2168074,
                    (uint)2168170,
                    (uint)2168266,
                    (uint)2168298,
                    (uint)2168330,
                    (uint)2168426,
                    (uint)2165258,
                    (uint)2165258,
                },
                new[]
                {
                    parameterWec.PowerSlope,
                    parameterWec.PhaseAngle,
                    parameterWec.Power,
                    parameterWec.PowerControl,
                    (double)parameterWec.OperatingModus,
                    parameterWec.ReactivePower_Power,
                    parameterWec.ReactivePowerAbsolute,
                    parameterWec.SetValReactivePower_Power,
                    parameterWec.SetValReactivePower,
                    parameterWec.PowerNominal,
                    parameterWec.ReactivePowerNominal,
                }));
        }

        public async Task<MeasurementCSBCSa> AcquireMeasurementsCSBCSaAsync(byte idCSBCSa)
        {
            return (await AcquireMeasurementsCSBCSaAsync(new List<byte> { idCSBCSa })).First();
        }

        public async Task<List<MeasurementCSBCSa>> AcquireMeasurementsCSBCSaAsync(IEnumerable<byte> idsCSBCSa)
        {
            var measurementsCSBCSa = new List<MeasurementCSBCSa>();

            // One request per device, each with that id as payload and code 131 on IFACEL.
            var requests = idsCSBCSa.Select(idWec => new List<byte> { idWec }).Select(bytes => CreateRequest(bytes, 131, IFACEL)).ToList();
            foreach (var response in await AcquireResponsesAsync(requests))
            {
                // Decoding starts at offset 1; the error check reads that byte without moving idx,
                // and the same byte is then stored as Error.
                var idx = 1;

                CheckErrorCode(response, idx);
                var measurementCSBCSa = new MeasurementCSBCSa
                {
                    Error = response.ToByte(ref idx),
                    DateTime = ToDateTime2(response, ref idx)
                };
                measurementsCSBCSa.Add(measurementCSBCSa);
                measurementCSBCSa.PowerActive = (int)response.ToDouble(ref idx);
                measurementCSBCSa.PowerReactive = (int)response.ToDouble(ref idx);
                measurementCSBCSa.PhaseAngle = (float)response.ToDouble(ref idx);
                // Skips 13 values of 8 bytes (104 bytes) between the phase angle and the state of
                // charge.
                idx += 13 * 8;
                measurementCSBCSa.Soc = response.ToDouble(ref idx);
                // Skips 7 more 8-byte values (56 bytes) before the operating hours.
                idx += 7 * 8;
                measurementCSBCSa.OperatingHours = (int)response.ToDouble(ref idx);
                measurementCSBCSa.EnergyCharge = (int)response.ToDouble(ref idx);
                measurementCSBCSa.EnergyDischarge = (int)response.ToDouble(ref idx);
                measurementCSBCSa.OperatingMinutes = (int)response.ToDouble(ref idx);
                // Each cast to an integer type drops the fraction of the double, e.g. 229.8
                // becomes 229 for a voltage.
                measurementCSBCSa.VoltageL1 = (ushort)response.ToDouble(ref idx);
                measurementCSBCSa.VoltageL2 = (ushort)response.ToDouble(ref idx);
                measurementCSBCSa.VoltageL3 = (ushort)response.ToDouble(ref idx);
                measurementCSBCSa.CurrentL1 = (short)response.ToDouble(ref idx);
                measurementCSBCSa.CurrentL2 = (short)response.ToDouble(ref idx);
                measurementCSBCSa.CurrentL3 = (short)response.ToDouble(ref idx);
                measurementCSBCSa.Frequency = (float)response.ToDouble(ref idx);
            }
            return measurementsCSBCSa;
        }

        public async Task<Measurement1CSEVSEa> AcquireMeasurement1CSEVSEaAsync(byte id)
        {
            return (await AcquireMeasurements1CSEVSEaAsync(new byte[] { id })).First();
        }
        public async Task<List<Measurement1CSEVSEa>> AcquireMeasurements1CSEVSEaAsync(IEnumerable<byte> ids)
        {
            return await GetMeasurements1CSEVSEaAsync(ids);
        }

        public async Task<Measurement2CSEVSEa> AcquireMeasurement2CSEVSEaAsync(byte id)
        {
            return (await AcquireMeasurements2CSEVSEaAsync(new byte[] { id })).First();
        }
        public async Task<List<Measurement2CSEVSEa>> AcquireMeasurements2CSEVSEaAsync(IEnumerable<byte> ids)
        {
            var measurements2CSEVSEa = new List<Measurement2CSEVSEa>();

            double? ReadValue(byte[] bytes, ref int index)
            {
                return TypeConverter.ToDoubleNull(bytes.ToDouble(ref index), uint.MaxValue, double.MinValue, 0, 1);
            }

            // One request per id with code 133 on IFACEL.
            var requests = ids.Select(item => new List<byte> { item }).Select(bytes => CreateRequest(bytes, 133, IFACEL)).ToList();
            foreach (var response in await AcquireResponsesAsync(requests))
            {
                var idx = 1;

                CheckErrorCode(response, idx);
                // Moves past the error byte checked at offset 1; the date follows at offset 2.
                idx++;

                // The two inverter blocks come between the date and the grid values, so
                // ToMeasurementInverter must consume exactly its own bytes to keep the offsets of
                // later fields right.
                var measurement2CSEVSEa = new Measurement2CSEVSEa
                {
                    DateTime = ToDateTime2(response, ref idx),
                    MeasurementInverter1 = ToMeasurementInverter(response, ref idx),
                    MeasurementInverter2 = ToMeasurementInverter(response, ref idx),
                    VoltageL1 = ReadValue(response, ref idx),
                    VoltageL2 = ReadValue(response, ref idx),
                    VoltageL3 = ReadValue(response, ref idx),
                    CurrentTotalL1 = ReadValue(response, ref idx),
                    CurrentTotalL2 = ReadValue(response, ref idx),
                    CurrentTotalL3 = ReadValue(response, ref idx),
                    PhaseAngle = ReadValue(response, ref idx),
                    Frequency = ReadValue(response, ref idx),
                    OperatingHoursStation = ReadValue(response, ref idx),
                };
                measurements2CSEVSEa.Add(measurement2CSEVSEa);

                // The inverter hours and energy follow the station values in the byte stream, so
                // they are set after the initializer on the inverter objects it created.
                measurement2CSEVSEa.MeasurementInverter1.OperatingHours = ReadValue(response, ref idx);
                measurement2CSEVSEa.MeasurementInverter1.EnergyConverted = ReadValue(response, ref idx);
                measurement2CSEVSEa.MeasurementInverter2.OperatingHours = ReadValue(response, ref idx);
                measurement2CSEVSEa.MeasurementInverter2.EnergyConverted = ReadValue(response, ref idx);
            }
            return measurements2CSEVSEa;
        }

        public async Task<Measurement3CSEVSEa> AcquireMeasurement3CSEVSEaAsync(byte id)
        {
            // Single-id form of the batch read; First throws if no measurement comes back.
            return (await AcquireMeasurements3CSEVSEaAsync(new byte[] { id })).First();
        }
    }
}
