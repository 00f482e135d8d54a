/*
 * Reads and writes remote device settings through a request/response byte protocol. Each method
 * builds request frames with CreateRequest or CreateRequestsRange, sends them through
 * AcquireResponsesAsync, and decodes the returned byte arrays field by field. Decoding uses an
 * offset cursor, idx, that each To… reader advances by ref. Range reads loop over response blocks:
 * they call CheckErrorCode and UpdateRange on each block header, then parse as many entries as
 * range.CntEntriesPerBlockResponse reports. Some layouts depend on the protocol version or the
 * server operating system, so the request flags and the parsing must test the same conditions.
 */
#region Using directives

using MELTELIO.SCADA.Commons.Enum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CfgTimeChange = MELTELIO.SCADA.RemoteCom.Dto.CfgTimeChange;
using CtrlAuthority = MELTELIO.SCADA.RemoteCom.Dto.PlantDevCtrlAuthority;
using TimeSlot = MELTELIO.SCADA.RemoteCom.Dto.PowerMgmtTimeSlot;

#endregion

namespace MELTELIO.SCADA.RemoteCom.Service
{
    public partial class CommunicationSuper : CommunicationExtended
    {
        /// <summary>
        /// Reads three consecutive flags from the first response, starting at offset 0, in the
        /// fixed order high, medium, low; changing that order would swap the classes. Like every
        /// single-response call here, First() throws InvalidOperationException if no response
        /// arrives.
        /// </summary>
        public async Task<CtrlAuthority> AcquirePlantDevCtrlAuthorityAsync()
        {
            var plantDevCtrlAuthority = new CtrlAuthority();
            var bytes = (await AcquireResponsesAsync(CreateRequest(192, PLANTCTR))).First();
            int idx = 0;
            plantDevCtrlAuthority.IsClassHigh = bytes.ToBool(ref idx);
            plantDevCtrlAuthority.IsClassMedium = bytes.ToBool(ref idx);
            plantDevCtrlAuthority.IsClassLow = bytes.ToBool(ref idx);
            return plantDevCtrlAuthority;
        }

        /// <summary>
        /// Erfragt, ob Verbrauchssollwert für Management zu verwenden ist.
        /// </summary>
        public async Task<bool> AcquireSetParameterPowerMgmtCustomerAsync()
        {
            // The whole answer is one flag at offset 0 of the first response; there is no
            // error-code check before it.
            var bytes = (await AcquireResponsesAsync(CreateRequest(178, CONSUME))).First();
            int idx = 0;
            return bytes.ToBool(ref idx);
        }

        /// <summary>
        /// Erfragt TimeSlots einer Regelungsgruppe für Leistungsmanagement.
        /// </summary>
        public async Task<IEnumerable<TimeSlot>> AcquirePowerMgmtTimeSlotsAsync(byte idGroup)
        {
            // Wraps the single group id in a one-element array so both overloads share one code
            // path.
            return await AcquirePowerMgmtTimeSlotsAsync(new byte[] { idGroup });
        }

        /// <summary>
        /// Erfragt ausgewählte TimeSlots für Leistungsmanagement.
        /// </summary>
        public async Task<IEnumerable<TimeSlot>> AcquirePowerMgmtTimeSlotsAsync(IEnumerable<byte> idsGroup)
        {
            // Delegates to GetRemoteComPowerMgmtTimeSlotsAsync, so an empty idsGroup is passed on
            // unchanged.
            return await GetRemoteComPowerMgmtTimeSlotsAsync(idsGroup);
        }

        /// <summary>
        /// Erzeugt Zeitbereich für Leistungsmanagement.
        /// </summary>
        public async Task CreatePowerMgmtTimeSlotsAsync(TimeSlot powerMgmtTimeSlot)
        {
            // Create and delete send the same request code 180; only the second argument of
            // ProvideBytesPowerMgmtTimeSlot (false here, true in delete) distinguishes them in the
            // payload.
            var bytes = (await AcquireResponsesAsync(CreateRequest(ProvideBytesPowerMgmtTimeSlot(powerMgmtTimeSlot, false), 180, CONSUME))).First();
            // The error code is read at offset 0 of the reply, and nothing else in the reply is
            // used.
            CheckErrorCode(bytes, 0);
        }

        /// <summary>
        /// Löscht Zeitbereich für Leistungsmanagement.
        /// </summary>
        public async Task DeletePowerMgmtTimeSlotsAsync(TimeSlot powerMgmtTimeSlot)
        {
            // Identical to the create call except that ProvideBytesPowerMgmtTimeSlot gets true,
            // which is the only thing making this a delete.
            var bytes = (await AcquireResponsesAsync(CreateRequest(ProvideBytesPowerMgmtTimeSlot(powerMgmtTimeSlot, true), 180, CONSUME))).First();
            CheckErrorCode(bytes, 0);
        }

        /// <summary>
        /// Erfragt alle device event control Konfigurationen.
        /// </summary>
        public async Task<IEnumerable<Dto.CfgDeviceEventCtrl>> AcquireCfgsDeviceEventCtrlAsync(Range range)
        {
            var cfgsDeviceEventCtrl = new List<Dto.CfgDeviceEventCtrl>();
            // CreateRequestsRange may produce several requests for one range, and each response is
            // parsed as its own block, sharing the same Range object.
            var responses = await AcquireResponsesAsync(CreateRequestsRange(range, 168, PEVECTR));
            foreach (var response in responses)
            {
                // Each block has its own cursor; UpdateRange consumes the block header and
                // refreshes range.CntEntriesPerBlockResponse before the count test below.
                int idx = 0;
                CheckErrorCode(response, idx);
                UpdateRange(range, response, ref idx);
                // One configuration per response block; the block that ends the read holds none.
                if (range.CntEntriesPerBlockResponse == 0)
                {
                    continue;
                }
                // Object initializers evaluate in source order, so each TimeSpan takes hours from
                // one byte and minutes from the next, and the field order here must match the wire
                // layout exactly.
                var cfgDeviceEventCtrl = new Dto.CfgDeviceEventCtrl
                {
                    YearStart = response.ToUInt16(ref idx),
                    MonthStart = response.ToByte(ref idx),
                    DayStart = response.ToByte(ref idx),
                    TimeSpanStart = new TimeSpan(response.ToByte(ref idx), response.ToByte(ref idx), 0),
                    YearEnd = response.ToUInt16(ref idx),
                    MonthEnd = response.ToByte(ref idx),
                    DayEnd = response.ToByte(ref idx),
                    TimeSpanEnd = new TimeSpan(response.ToByte(ref idx), response.ToByte(ref idx), 0),
                    IdDeviceSensor = response.ToByte(ref idx),
                    DeviceGroupSensor = response.ToByte(ref idx),
                    EventSensor = new Dto.EventBase
                    {
                        StatusMain = response.ToUInt16(ref idx),
                        StatusAdditional = response.ToUInt16(ref idx),
                        IsErrorMsg = response.ToBool(ref idx)
                    }
                };
                // The object is added before its remaining fields are filled; since the list holds
                // the reference, the later assignments still appear in the result.
                cfgsDeviceEventCtrl.Add(cfgDeviceEventCtrl);
                // Skipping this byte keeps the next 16-bit field on the offset the device uses;
                // dropping it would shift every later field by one.
                idx++; // padding
                cfgDeviceEventCtrl.EventSensor.InfoMain = response.ToUInt16(ref idx);
                cfgDeviceEventCtrl.EventSensor.InfoAdditional = response.ToUInt16(ref idx);
                cfgDeviceEventCtrl.EventSensor.IsWarnMsg = response.ToBool(ref idx);
                cfgDeviceEventCtrl.CtrlTypeActuator = response.ToByte(ref idx);
                cfgDeviceEventCtrl.IdDeviceActuator = response.ToByte(ref idx);
                cfgDeviceEventCtrl.DeviceGroupActuator = response.ToByte(ref idx);
                cfgDeviceEventCtrl.ValueActuator = response.ToDouble(ref idx);
                // Fixed-width text of 51 positions, so the cursor moves the same distance whatever
                // the message length.
                cfgDeviceEventCtrl.MessageActuator = response.ToString(ref idx, 51);
                cfgDeviceEventCtrl.IdDeviceSensor2 = response.ToByte(ref idx);
                cfgDeviceEventCtrl.DeviceGroupSensor2 = response.ToByte(ref idx);
                cfgDeviceEventCtrl.IsForce = response.ToBool(ref idx);
                // Two skipped bytes realign the block before the value table.
                idx = idx + 2; // padding
                // Exactly 20 fixed 66-wide strings follow, so this tail alone spans 20 × 66 = 1320
                // positions per block.
                for (int i = 0; i < 20; i++)
                {
                    cfgDeviceEventCtrl.Values.Add(response.ToString(ref idx, 66));
                }
            }
            return cfgsDeviceEventCtrl;
        }

        /// <summary>
        /// Erfragt, Rampausschaltung (default).
        /// </summary>
        public async Task<bool> AcquireStopGradientDefault()
        {
            // Single flag at offset 0 of the first response, read without an error-code check.
            var bytes = (await AcquireResponsesAsync(CreateRequest(191, PLANTCTR))).First();
            int idx = 0;
            return bytes.ToBool(ref idx);
        }

        /// <summary>
        /// Erfragt die ControlTypes der PlantParameter.
        /// </summary>
        public async Task<List<ControlType>> AcquireCtrlTypesPlantParameterAsync()
        {
            var ctrlTypes = new List<ControlType>();
            var bytes = (await AcquireResponsesAsync(CreateRequest(code_PVERSION, PLANTPAR))).First();
            // Byte 1 is a bitmask where bit i maps to ControlType value i; for example 0x05 (bits
            // 0 and 2) yields ControlType 0 and 2, and 0x00 yields none from this loop.
            for (int i = 0; i < 8; i++)
            {
                if ((bytes[1] & (1 << i)) != 0)
                {
                    ctrlTypes.Add((ControlType)i);
                }
            }
            // When byte 0 equals 4, three further control types are appended after the bitmask
            // results, in the order Actual, Production, Consumption.
            if (bytes[0] == 4)
            {
                ctrlTypes.Add(ControlType.Actual);
                ctrlTypes.Add(ControlType.Production);
                ctrlTypes.Add(ControlType.Consumption);
            }
            return ctrlTypes;
        }

        /// <summary>
        /// Erfragt Plant-Parameter.
        /// </summary>
        public async Task<IEnumerable<Dto.ParameterPlant>> AcquireParameterPlantAsync(Range range, byte idPlant)
        {
            var parametersPlant = new List<Dto.ParameterPlant>();
            // The plant id travels as the request data; the boolean and null arguments select the
            // range options passed to CreateRequestsRange.
            var responses = await AcquireResponsesAsync(CreateRequestsRange(range, 130, PLANTPAR, new List<byte> { idPlant }, null, false, true, false, null));
            foreach (var response in responses)
            {
                // Here parsing starts at offset 1, so the error code is taken from offset 1 and
                // UpdateRange reads from there on.
                int idx = 1;
                CheckErrorCode(response, idx);
                UpdateRange(range, response, ref idx, true, false, true);
                // Two bytes between the range header and the first entry are skipped before the
                // entry loop.
                idx = idx + 2;
                // ReadParameterPlant advances the shared cursor past one entry per call, so
                // entries are read back to back within the block.
                for (ushort i = 0; i < range.CntEntriesPerBlockResponse; i++)
                {
                    parametersPlant.Add(ReadParameterPlant(response, ref idx));
                }
            }
            return parametersPlant;
        }

        /// <summary>
        /// Erfragt geänderte Plant-Parameter.
        /// </summary>
        public async Task<IEnumerable<Dto.ParameterPlant>> AcquireParameterPlantChangeAsync(Range range)
        {
            var parametersPlant = new List<Dto.ParameterPlant>();
            var optionals = new List<byte>();

            // The optional byte 0x01 is only sent to Esld servers with protocol 1.74 or later; the
            // parse loop below tests the same condition to read the extra UTC field.
            if (Server.OperatingSystem == MELTELIO.SCADA.RemoteCom.Dto.OperatingSystem.Esld && VersionProtocol >= new Version(1, 74))
            {
                optionals.Add(0x01);
            }
            var responses = await AcquireResponsesAsync(CreateRequestsRange(range, 131, PLANTPAR, null, null, false, true, false, optionals));
            foreach (var response in responses)
            {
                int idx = 0;
                CheckErrorCode(response, idx);
                UpdateRange(range, response, ref idx, true, false, true);
                idx = idx + 2;
                for (ushort i = 0; i < range.CntEntriesPerBlockResponse; i++)
                {
                    var parameterPlant = ReadParameterPlant(response, ref idx);
                    // This must match the condition that added 0x01 to the request, otherwise each
                    // entry would be parsed one timestamp short or long and all following entries
                    // would be misaligned.
                    if (Server.OperatingSystem == MELTELIO.SCADA.RemoteCom.Dto.OperatingSystem.Esld &&
                        VersionProtocol >= new Version(1, 74))
                    {
                        // GetDateTimeUtc receives the local change time already read, and consumes
                        // further bytes from the same cursor.
                        parameterPlant.DateTimeUtcChange = GetDateTimeUtc(response, ref idx, parameterPlant.DateTimeChange);
                    }
                    parametersPlant.Add(parameterPlant);
                }
            }
            return parametersPlant;
        }
        /// <summary>
        /// Parses one plant parameter entry at idx and leaves idx at the start of the next entry.
        /// The layout is key, change time, one padding byte, error code, device id, 20-wide user
        /// name, data point quality, control type, five padding bytes and a double value.
        /// </summary>
        private Dto.ParameterPlant ReadParameterPlant(byte[] response, ref int idx)
        {
            var parameterPlant = new Dto.ParameterPlant
            {
                Key = response.ToUInt16(ref idx),
                DateTimeChange = ToDateTime(response, ref idx)
            };
            idx++; // padding
            var errorCode = response.ToByte(ref idx);
            // Zero means no error, so ErrorCode is only set for non-zero codes and otherwise keeps
            // whatever default the DTO has.
            if (errorCode != 0)
            {
                parameterPlant.ErrorCode = (MELTELIO.SCADA.RemoteCom.Dto.ErrorCode)errorCode;
            }
            parameterPlant.IdDevice = response.ToByte(ref idx);
            parameterPlant.UserName = response.ToString(ref idx, StringLength.VarChat20);
            parameterPlant.DataPointQuality = response.ToByte(ref idx);
            parameterPlant.ControlType = (ControlType)response.ToByte(ref idx);
            // Five skipped bytes bring the cursor to the double value.
            idx = idx + 5; // padding
            parameterPlant.Value = response.ToDouble(ref idx);
            return parameterPlant;
        }

        /// <summary>
        /// Erfragt Versionen der Plant-Parameter.
        /// </summary>
        public async Task<Dictionary<ControlType, Version>> AcquireVersionsPlantParameterAsync()
        {
            var versionsPlantParameter = new Dictionary<ControlType, Version>();
            // Control types are queried one after another, each awaiting its own version request,
            // so the total time grows with the number of types.
            foreach (var controlType in await AcquireCtrlTypesPlantParameterAsync())
            {
                // Indexer assignment rather than Add, so a control type listed twice overwrites
                // its entry instead of throwing.
                versionsPlantParameter[controlType] =
                    await AcquireVersionPlantParameterAsync(controlType);
            }
            return versionsPlantParameter;
        }

        /// <summary>
        /// Erfragt Version des Plant-Parameters vom Typ 'enControlType'.
        /// </summary>
        public async Task<Version> AcquireVersionPlantParameterAsync(ControlType controlType)
        {
            // The app version index is the control type value plus one; for example ControlType
            // value 0 asks for version 1 and value 2 asks for version 3.
            return await AcquireAppVersion((byte)controlType + 1);
        }

        /// <summary>
        /// Erfragt Werte von Plant-Parametern vom Typ 'enControlType'.
        /// </summary>
        public async Task<List<double>> AcquireValuesParameterAsync(IEnumerable<byte> idsPlant, ushort idParameter)
        {
            var valuesParameter = new List<double>();
            List<List<byte>> requests = new List<List<byte>>();
            foreach (var idPlant in idsPlant)
            {
                // Each request payload is the plant id followed by the two bytes of idParameter
                // from BitConverter, in the machine's byte order, three bytes in all.
                var request = new List<byte> { idPlant };
                request.AddRange(BitConverter.GetBytes(idParameter));
                requests.Add(CreateRequest(request, 139, PLANTPAR));
            }
            // One request per plant id is sent together, and the responses are processed in the
            // order they are returned.
            foreach (var response in await AcquireResponsesAsync(requests, false))
            {
                int idx = 3;
                // Replies longer than four bytes carry a value that starts at offset 3 + 40 = 43;
                // shorter replies only carry an error code at offset 3.
                if (response.Length > 4)
                {
                    idx = idx + 40; // padding
                    valuesParameter.Add(response.ToDouble(ref idx));
                }
                else
                    CheckErrorCode(response, idx);
            }
            return valuesParameter;
        }

        /// <summary>
        /// Erfragt Informationen der Plant-Parameter vom Typ 'enControlType'
        /// </summary>
        public async Task<IEnumerable<Dto.CfgParameter>> AcquireCfgsParameterAsync(Range range, ControlType controlType)
        {
            return await ReadCfgParameterAsync(range, controlType);
        }

        /// <summary>
        /// Stößt die Synchronisation der Parameter zwischen SCADA und Plant an.
        /// </summary>
        public async Task TriggerSyncParameterScadaAndPlant(byte idPlant)
        {
            // The payload is the plant id followed by a zero byte.
            var data = new List<byte> { idPlant, 0 };
            var bytes = (await AcquireResponsesAsync(CreateRequest(data, 133, PLANTPAR))).First();
            CheckErrorCode(bytes, 0);
        }

        /// <summary>
        /// Aktualisiert den Wert eines Plant-Parameters.
        /// </summary>
        public async Task UpdateValueParameterAsync(byte idPlant, ushort key, double value)
        {
            // The payload is plant id (1) + key (2) + double value (8) + a trailing zero byte (1),
            // twelve bytes in total, with BitConverter byte order.
            var data = new List<byte> { idPlant };
            data.AddRange(BitConverter.GetBytes(key));
            data.AddRange(BitConverter.GetBytes(value));
            data.Add(0);
            var bytes = (await AcquireResponsesAsync(CreateRequest(data, 136, PLANTPAR), true)).First();
            // The error code for this request sits at offset 3 of the reply.
            CheckErrorCode(bytes, 3);
        }

        /// <summary>
        /// Führt manuelles Anforderung der Konfigurationen der Plant-Parameter vom Typ 'enControlType' aus.
        /// </summary>
        public async Task ReloadCfgParameterAsync(ControlType controlType)
        {
            // Sends 255 and the control type as two bytes; the response is awaited but not
            // inspected.
            await AcquireResponsesAsync(CreateRequest((byte)255, (byte)controlType, code_PARSTAT, PLANTPAR));
        }

        /// <summary>
        /// Erfragt Zeit- und Zeitzonenänderungen.
        /// </summary>
        public async Task<CfgTimeChange> AcquireCfgTimeChangeAsync()
        {
            // Delegates entirely to TimeChangeAsync.
            return await TimeChangeAsync();
        }

        /// <summary>
        /// Erfragt UTC-Zeitabweichung.
        /// </summary>
        /// <returns>Abweichung von UTC-Zeit zu lokaler Zeit des Systems in Minuten.</returns>
        public async Task<short> AcquireUtcOffsetMinutes()
        {
            var bytes = (await AcquireResponsesAsync(CreateRequest(177, REMOTE_COM))).First();
            int idx = 0;
            // CheckErrorCode gets idx by value, so the offset read below still starts at 0.
            CheckErrorCode(bytes, idx);
            return bytes.ToInt16(ref idx);
        }

        /// <summary>
        /// Schreibt UTC-Zeitabweichung.
        /// </summary>
        /// <param name="utcOffsetMinutes">Abweichung von UTC-Zeit zu lokaler Zeit des Systems in Minuten.</param>
        public async Task WriteUtcOffsetMinutes(short utcOffsetMinutes)
        {
            var response = (await AcquireResponsesAsync(
                CreateRequest(BitConverter.GetBytes(utcOffsetMinutes), 178, REMOTE_COM))).First();
            int idx = 0;
            // Only the error code at offset 0 of the reply is checked.
            CheckErrorCode(response, idx);
        }

        /// <summary>
        /// Erfragt Einstellungen des Datenträgers.
        /// </summary>
        public async Task<Dto.Raid> AcquireRaidAsync()
        {
            var bytes = (await AcquireResponsesAsync(CreateRequest(34, RESET))).First();
            int idx = 0;
            // The reply layout is an active flag, a status byte and an info string, read in that
            // order from offset 0.
            return new Dto.Raid()
            {
                IsActive = bytes.ToBool(ref idx),
                Status = bytes.ToByte(ref idx),
                Info = bytes.ToString(ref idx)
            };
        }

        /// <summary>
        /// Hardware Reset durchführen.
        /// </summary>
        public async Task ResetHardware()
        {
            (await AcquireResponsesAsync(CreateRequest(39, RESET))).First();
        }

        /// <summary>
        /// Software Reset (WD) durchführen.
        /// </summary>
        public async Task ResetSoftware()
        {
            (await AcquireResponsesAsync(CreateRequest(40, RESET))).First();
        }

        /// <summary>
        /// Liest Informationen zum TLS-Zertifikat.
        /// </summary>
        public async Task<Dto.TlsInfo> AcquireTlsInfoAsync()
        {
            // The reply layout is a loaded flag, day, month, a padding byte, the thumbprint bytes,
            // a 16-bit year, two padding bytes and a 32-bit serial number.
            var bytes = (await AcquireResponsesAsync(CreateRequest(246, REMOTE_COM))).First();
            int idx = 0;
            var tlsInfo = new Dto.TlsInfo() { IsCertificateLoaded = bytes.ToBool(ref idx) };
            // Day and month are read before the thumbprint but only used after the year is known,
            // so the date is assembled at the end.
            var day = TypeConverter.ToByteNull(bytes.ToByte(ref idx), 32, 1, 0);
            var month = TypeConverter.ToByteNull(bytes.ToByte(ref idx), 13, 1, 0);
            idx++; // padding
            // The thumbprint array length set by the DTO decides how many bytes are read here.
            for (int i = 0; i < tlsInfo.Certificate.Thumbprint.Length; i++)
            {
                tlsInfo.Certificate.Thumbprint[i] = bytes.ToByte(ref idx);
            }
            var year = TypeConverter.ToUInt16Null(bytes.ToUInt16(ref idx), 10000, 1, 0);
            // The expiry date is set only when day, month and year all convert to non-null values;
            // otherwise DateTimeNotAfter keeps its default.
            if (year.HasValue && month.HasValue && day.HasValue)
            {
                tlsInfo.Certificate.DateTimeNotAfter = new DateTime(year.Value, month.Value, day.Value);
            }
            idx = idx + 2; // padding
            tlsInfo.Certificate.SerialNumber = bytes.ToUInt32(ref idx);
            return tlsInfo;
        }

        /// <summary>
        /// Liest Zertifikate des Identity Providers.
        /// </summary>
        public async Task<List<Dto.Certificate>> AcquireCertificatesIdpAsync()
        {
            var certificatesIdp = new List<Dto.Certificate>();
            var bytes = (await AcquireResponsesAsync(CreateRequest(245, REMOTE_COM))).First();
            int idx = 0;
            // A leading count byte says how many certificate records follow; 0 returns an empty
            // list.
            var cntCertificates = bytes.ToByte(ref idx);
            for (int i = 0; i < cntCertificates; i++)
            {
                Dto.Certificate certificate = new Dto.Certificate();
                certificatesIdp.Add(certificate);
                // Each record is an expiry date read by ToDate2, a 32-bit serial, the thumbprint
                // bytes and four padding bytes; the padding skip keeps the next record aligned.
                certificate.DateTimeNotAfter = ToDate2(bytes, ref idx);
                certificate.SerialNumber = bytes.ToUInt32(ref idx);
                for (int j = 0; j < certificate.Thumbprint.Length; j++)
                {
                    certificate.Thumbprint[j] = bytes.ToByte(ref idx);
                }
                idx = idx + 4; // padding
            }
            return certificatesIdp;
        }

        /// <summary>
        /// Erfragt, ob die Notification anzuzeigen ist.
        /// </summary>
        public async Task<bool> AcquireIsShowNotificationAsync()
        {
            // A single flag at offset 0 of the first response.
            var bytes = (await AcquireResponsesAsync(CreateRequest(197, REMOTE_COM))).First();
            int idx = 0;
            return bytes.ToBool(ref idx);
        }

        /// <summary>
        /// Setzt CfgSiam.
        /// </summary>
        public async Task UpdateCfgSiam(Dto.CfgSiam cfgSiam)
        {
            var data = new List<byte>();
            // The two flags are packed back to back in the order token, then TLS; the reply is
            // fetched but not checked.
            data.AddRange(BitConverter.GetBytes(cfgSiam.IsTokenRequired));
            data.AddRange(BitConverter.GetBytes(cfgSiam.IsTlsRequired));

            (await AcquireResponsesAsync(
                CreateRequest(data, 198, REMOTE_COM))).First();
        }

        /// <summary>
        /// Löscht gesperrte IP-Adresse (IP-Blockade).
        /// </summary>
        public async Task DeleteIpBlockedAsync(string ipAddressBlocked)
        {
            var data = new List<byte>();
            // The address text is turned into bytes by the GetBytes extension with argument 0;
            // nothing in the reply is checked.
            data.AddRange(ipAddressBlocked.GetBytes(0));

            (await AcquireResponsesAsync(
                CreateRequest(data, 199, REMOTE_COM))).First();
        }

        /// <summary>
        /// Erfragt Notification.
        /// </summary>
        public async Task<Dto.Notification> AcquireNotificationAsync()
        {
            // Delegates to GetInitMessageAsync.
            return await GetInitMessageAsync();
        }

        /// <summary>
        /// Aktualisiert Notification.
        /// </summary>
        public async Task UpdateNotificationAsync(Dto.Notification notification)
        {
            var data = new List<byte>();
            // The payload order is reboot flag, reload flag, then the message encoded by GetBytes
            // with 128; the reply is not checked.
            data.AddRange(BitConverter.GetBytes(notification.IsReboot));
            data.AddRange(BitConverter.GetBytes(notification.IsReload));
            data.AddRange(notification.Message.GetBytes(128));
            await AcquireResponsesAsync(CreateRequest(data, 194, REMOTE_COM));
        }

        /// <summary>
        /// Deaktiviert Notification.
        /// </summary>
        public async Task DeactivateNotificationAsync()
        {
            // Sends 1011 bytes, all zero because new arrays are zero-initialized, and then checks
            // the error code at offset 0.
            var bytes = (await AcquireResponsesAsync(CreateRequest(new byte[1011], 195, REMOTE_COM))).First();
            int idx = 0;
            CheckErrorCode(bytes, idx);
        }

        /// <summary>
        /// Erfragt Bus-Systeme.
        /// </summary>
        public async Task<List<Dto.BusSystem>> AcquireBusSystemsAsync(Version versionProtocol)
        {
            var busSystems = new List<Dto.BusSystem>();
            var data = new List<byte>();
            // From protocol 1.58 on, a zero byte is sent as request data, and each record in the
            // reply gains a port and a 17-wide IP address string.
            if (versionProtocol >= new Version(1, 58))
            {
                data.Add(0x00);
            }
            var bytes = (await AcquireResponsesAsync(CreateRequest(data, 16, BUSKOM))).First();
            int idx = 0;
            byte idBusSystem = 1;
            // Records are parsed until the cursor reaches the end of the reply, so an empty reply
            // gives an empty list.
            while (idx < bytes.Length)
            {
                Dto.BusSystem busSystem = new Dto.BusSystem()
                {
                    Id = idBusSystem,
                    Address = bytes.ToUInt16(ref idx),
                    Interrupt = bytes.ToByte(ref idx),
                    BaudRate = bytes.ToUInt32(ref idx),
                    UartType = bytes.ToByte(ref idx),
                    LastErrorCode = bytes.ToByte(ref idx),
                    LastErrorPlant = bytes.ToByte(ref idx),
                    ErrorCnt = bytes.ToUInt16(ref idx)
                };
                // This must use the same version test as the request, otherwise records are read
                // with the wrong width and later records are misaligned.
                if (versionProtocol >= new Version(1, 58))
                {
                    busSystem.Port = bytes.ToUInt16(ref idx);
                    busSystem.IpAddress = bytes.ToString(ref idx, 17);
                }
                busSystems.Add(busSystem);
                // Ids are assigned 1, 2, 3… by position in the reply; being a byte, the counter
                // wraps to 0 after 255.
                idBusSystem++;
            }
            return busSystems;
        }
    }
}
