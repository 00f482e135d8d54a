/*
 * Exchanges farm-control, FCU3 setpoint, RTU time and device-update messages with a remote server.
 * Each public method builds an optional byte payload, wraps it with CreateRequest using a numeric
 * request id and a target constant, sends it through AcquireResponsesAsync, keeps only the first
 * response and calls CheckErrorCode at offset 0. Readers then move a shared idx forward by ref
 * through TypeConverter helpers, so the order of statements in each method is the wire layout. On
 * VxWorks 6, four extra bytes sit between the time fields and the doubles of each control
 * parameter, both when reading and when writing. Private helpers turn setpoints, times and time
 * slots into bytes and back, using sentinel values in place of null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dto = MELTELIO.SCADA.RemoteCom.Dto;
using System.Threading.Tasks;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.RemoteCom.Service
{
    public partial class CommunicationSuper : CommunicationExtended
    {
        /// <summary>
        /// Sends request 54 to FARMCTR with no payload and parses control-parameter records until
        /// idx reaches the response length. Parsing starts at the same offset given to
        /// CheckErrorCode, because idx is passed to it by value and cannot move. Each record holds
        /// four byte-sized time fields, four more bytes on VxWorks 6, then two doubles, which is
        /// the same order UpdateScadaControlParameterAsync writes.
        /// </summary>
        public async Task<IEnumerable<Dto.ScadaControlParameter>> AcquireScadaControlParameterAsync()
        {
            var scadaControlParameters = new List<Dto.ScadaControlParameter>();

            // Only the first response is used; any further responses are ignored.
            var response = (await this.AcquireResponsesAsync(this.CreateRequest(54, FARMCTR))).First();

            var idx = 0;
            this.CheckErrorCode(response, idx);
            while (idx < response.Count())
            {
                var scadaControlParameter = new Dto.ScadaControlParameter
                {
                    DayOfWeek = TypeConverter.ToByte(response, ref idx),
                    Hour = TypeConverter.ToByte(response, ref idx),
                    Minute = TypeConverter.ToByte(response, ref idx),
                    Second = TypeConverter.ToByte(response, ref idx),
                };
                // The four extra bytes on this OS are skipped so the doubles are read from the
                // right offset; they match the four zero bytes written on update.
                if (Server.OperatingSystem == Dto.OperatingSystem.Smp_Os_Vxworks6)
                {
                    idx += 4;
                }
                scadaControlParameter.RelativePowerSetValue = TypeConverter.ToDouble(response, ref idx);
                scadaControlParameter.PhaseAngleSetValue = TypeConverter.ToDouble(response, ref idx);

                scadaControlParameters.Add(scadaControlParameter);
            }

            return scadaControlParameters;
        }

        /// <summary>
        /// Serializes the parameters in the order AcquireScadaControlParameterAsync reads them and
        /// sends them with request 55. With BitConverter each double adds 8 bytes, so one parameter
        /// adds 4 + 8 + 8 = 20 bytes, or 24 on VxWorks 6. Two parameters on VxWorks 6 therefore
        /// give a 48-byte payload. An empty sequence sends an empty payload.
        /// </summary>
        public async Task UpdateScadaControlParameterAsync(IEnumerable<Dto.ScadaControlParameter> scadaControlParameters)
        {
            var request = new List<byte>();
            foreach (var scadaControlParameter in scadaControlParameters)
            {
                request.Add(scadaControlParameter.DayOfWeek);
                request.Add(scadaControlParameter.Hour);
                request.Add(scadaControlParameter.Minute);
                request.Add(scadaControlParameter.Second);

                if (Server.OperatingSystem == Dto.OperatingSystem.Smp_Os_Vxworks6)
                {
                    // Four zero bytes that fill the gap the reader skips on VxWorks 6.
                    request.AddRange(new byte[4]);
                }

                request.AddRange(BitConverter.GetBytes(scadaControlParameter.RelativePowerSetValue));
                request.AddRange(BitConverter.GetBytes(scadaControlParameter.PhaseAngleSetValue));
            }

            // Only the error code of the reply is checked; no data is read from it.
            var response = (await this.AcquireResponsesAsync(this.CreateRequest(request, 55, FARMCTR))).First();

            var idx = 0;
            this.CheckErrorCode(response, idx);
        }

        /// <summary>
        /// Sends the one-byte id with request 136 to IFACEL and returns a double. The double is
        /// read at offset 0, the same offset passed to CheckErrorCode, because that call does not
        /// advance idx.
        /// </summary>
        public async Task<double> AcquirePicsOpState(byte idPics)
        {
            var response = (await this.AcquireResponsesAsync(this.CreateRequest(new byte[] { idPics }, 136, IFACEL))).First();

            var idx = 0;
            this.CheckErrorCode(response, idx);

            return TypeConverter.ToDouble(response, ref idx);
        }

        /// <summary>
        /// Builds an IFACEL request 137 whose second byte, 1, selects the general setpoints.
        /// Request 137 is also used with 2 for individual and 3 for cluster setpoints. The fields
        /// that follow are appended in a fixed order that the receiver must expect. Single-byte
        /// fields are added directly, and the others are expanded by BitConverter.
        /// </summary>
        public async Task UpdateFcu3GeneralSetpointsAsync(Fcu3GeneralSetpoints fcu3GeneralSetpoints)
        {
            var request = new List<byte>
            {
                fcu3GeneralSetpoints.IdFcuE3,
                1
            };

            request.AddRange(BitConverter.GetBytes(fcu3GeneralSetpoints.SetpointP1));
            request.AddRange(BitConverter.GetBytes(fcu3GeneralSetpoints.SetpointP2));
            request.AddRange(BitConverter.GetBytes(fcu3GeneralSetpoints.SetpointP3));
            request.AddRange(BitConverter.GetBytes(fcu3GeneralSetpoints.SetpointCr));
            request.AddRange(BitConverter.GetBytes(fcu3GeneralSetpoints.SetpointFrc));
            request.Add(fcu3GeneralSetpoints.SetpointQControMode);
            request.AddRange(BitConverter.GetBytes(fcu3GeneralSetpoints.SetpointQ));
            request.AddRange(BitConverter.GetBytes(fcu3GeneralSetpoints.SetpointQDynamic));
            request.AddRange(BitConverter.GetBytes(fcu3GeneralSetpoints.SetpointU));
            request.Add(fcu3GeneralSetpoints.SetpointWindfarmStop1Command);
            request.Add(fcu3GeneralSetpoints.SetpointWindfarmStop2Command);
            request.Add(fcu3GeneralSetpoints.SetpointWindfarmStop3Command);
            request.Add(fcu3GeneralSetpoints.WindfarmStartUpBlockCommand);
            request.Add(fcu3GeneralSetpoints.SetpointWindfarmRdcCommand);

            var response = (await this.AcquireResponsesAsync(this.CreateRequest(request, 137, IFACEL))).First();

            var idx = 0;
            this.CheckErrorCode(response, idx);
        }

        public async Task UpdateFcu3IndividualSetpointsAsync(Fcu3IndividualSetpoints fcu3IndividualSetpoints)
        {
            // A wrong count fails here with ArgumentException before anything is sent. A null
            // Setpoints throws from Count() instead.
            if (fcu3IndividualSetpoints.Setpoints.Count() != 30)
            {
                throw new ArgumentException("The count of setpoints must be 30");
            }

            var request = new List<byte>
            {
                fcu3IndividualSetpoints.IdFcuE3,
                2
            };
            // Flattens each setpoint into its BitConverter bytes, one after another, in
            // enumeration order.
            request.AddRange(fcu3IndividualSetpoints.Setpoints.SelectMany(item => BitConverter.GetBytes(item)));

            var response = (await this.AcquireResponsesAsync(this.CreateRequest(request, 137, IFACEL))).First();

            var idx = 0;
            this.CheckErrorCode(response, idx);
        }

        /// <summary>
        /// Sends 30 cluster setpoints under request 137 with selector 3. Each setpoint is already a
        /// byte and is copied as it is, so the payload is always 2 + 30 = 32 bytes.
        /// </summary>
        public async Task UpdateFcu3ClusterSetpointsAsync(Fcu3ClusterSetpoints fcu3ClusterSetpoints)
        {
            if (fcu3ClusterSetpoints.Setpoints.Count() != 30)
            {
                throw new ArgumentException("The count of setpoints must be 30");
            }

            var request = new List<byte>
            {
                fcu3ClusterSetpoints.IdFcuE3,
                3
            };
            request.AddRange(fcu3ClusterSetpoints.Setpoints.Select(item => item));

            var response = (await this.AcquireResponsesAsync(this.CreateRequest(request, 137, IFACEL))).First();

            var idx = 0;
            this.CheckErrorCode(response, idx);
        }

        /// <summary>
        /// Sends request 140 to RTU and decodes the date with ToDate from offset 0. By its return
        /// type the result may be null.
        /// </summary>
        public async Task<DateTime?> AcquireDateTimeRecordRtuAsync()
        {
            var response = (await this.AcquireResponsesAsync(this.CreateRequest(140, RTU))).First();

            var idx = 0;
            this.CheckErrorCode(response, idx);

            return this.ToDate(response, ref idx);
        }

        /// <summary>
        /// Asks SPUPDATE with request 203 to start a scan; the reply is only checked for an error
        /// code. Results are fetched separately with ReadDeviceUpdatesAsync.
        /// </summary>
        public async Task TriggerDeviceUpdateScanAsync()
        {
            var response = (await this.AcquireResponsesAsync(this.CreateRequest(203, SPUPDATE))).First();

            this.CheckErrorCode(response, 0);
        }

        /// <summary>
        /// Reads the result of a scan with request 204. The reply holds one byte that is skipped, a
        /// count byte, then per entry an id byte, a type byte and one byte that is skipped. With
        /// one-byte reads and a count of 2, the reply spans 1 + 1 + 2 × 3 = 8 bytes.
        /// </summary>
        public async Task<IEnumerable<DeviceUpdate>> ReadDeviceUpdatesAsync()
        {
            var response = (await this.AcquireResponsesAsync(this.CreateRequest(204, SPUPDATE))).First();

            var idx = 0;
            this.CheckErrorCode(response, idx);
            // Steps past the first byte before the count is read.
            idx++;

            var result = new List<DeviceUpdate>();

            var countEntries = TypeConverter.ToByte(response, ref idx);
            for (var idEntry = 0; idEntry < countEntries; idEntry++)
            {
                result.Add(new DeviceUpdate
                {
                    Id = TypeConverter.ToByte(response, ref idx),
                    UpdateTypes = ReadUpdateType(TypeConverter.ToByte(response, ref idx))
                });
                // Skips the trailing byte of each entry so the next id is read from the right
                // offset.
                idx++;
            }

            return result;
        }
        /// <summary>
        /// Sends the device id and the update type as two bytes, using the request id
        /// RequestIdExecuteManufacturerUpdate.
        /// </summary>
        public async Task ExecuteDeviceUpdateAsync(byte idDevice, UpdateType updateType)
        {
            var requestBytes = new List<byte>
            {
                idDevice,
                (byte)updateType
            };

            var response = (await this.AcquireResponsesAsync(this.CreateRequest(requestBytes, RequestIdExecuteManufacturerUpdate, SPUPDATE))).First();

            var idx = 0;
            this.CheckErrorCode(response, idx);
        }

        /// <summary>
        /// Splits the combined Device|Hmi value into two separate entries. Any other value,
        /// including zero or a value outside the enum, is cast and returned as a single entry.
        /// </summary>
        private static IEnumerable<UpdateType> ReadUpdateType(byte updateType)
        {
            if(updateType == ((byte)UpdateType.Device | (byte)UpdateType.Hmi))
            {
                return new UpdateType[] { UpdateType.Device, UpdateType.Hmi };
            }
            else
            {
                return new UpdateType[] { (UpdateType) updateType };
            }
        }

        private static SystemFcuE2 ToSystemFcuE2(byte[] bytes, ref int idx)
        {
            var fcu = new SystemFcuE2();

            fcu.VoltageLineToLine = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), 4.294967295e9, double.MinValue, 0d, 1d) * 0.001;
            fcu.VoltageRelLineToLine = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), 6.5535e2, double.MinValue, 0d, 1d);
            fcu.PowerActive = TypeConverter.ToInt32Null((int)TypeConverter.ToDouble(bytes, ref idx), int.MaxValue, int.MinValue, 0);
            fcu.PowerActiveRel = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), 3.2767e2, double.MinValue, 0d, 1d);
            fcu.PowerReactive = TypeConverter.ToInt32Null((int)TypeConverter.ToDouble(bytes, ref idx), int.MaxValue, int.MinValue, 0);
            fcu.PowerReactiveRel = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), 3.2767e2, double.MinValue, 0d, 1d);
            fcu.PowerApparent = (TypeConverter.ToUInt32Null((uint)TypeConverter.ToDouble(bytes, ref idx), uint.MaxValue, 0u, 0u));
            fcu.CosPhi = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), 3.2767e1, double.MinValue, 0d, 1d);
            fcu.Phi = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), 3.2767e2, double.MinValue, 0d, 1d);
            fcu.Frequency = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), 6.5535e1, double.MinValue, 0d, 1d);
            fcu.VoltageU12 = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), 4.294967295e9, double.MinValue, 0d, 1d) * 0.001;
            fcu.VoltageU23 = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), 4.294967295e9, double.MinValue, 0d, 1d) * 0.001;
            fcu.VoltageU31 = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), 4.294967295e9, double.MinValue, 0d, 1d) * 0.001;
            fcu.VoltageU1N = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), 4.294967295e9, double.MinValue, 0d, 1d) * 0.001;
            fcu.VoltageU2N = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), 4.294967295e9, double.MinValue, 0d, 1d) * 0.001;
            fcu.VoltageU3N = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), 4.294967295e9, double.MinValue, 0d, 1d) * 0.001;
            fcu.CurrentL1 = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), 2.147483749e6, double.MinValue, 0d, 1d);
            fcu.CurrentL2 = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), 2.147483749e6, double.MinValue, 0d, 1d);
            fcu.CurrentL3 = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), 2.147483749e6, double.MinValue, 0d, 1d);
            fcu.PowerActiveL1 = TypeConverter.ToInt32Null((int)TypeConverter.ToDouble(bytes, ref idx), int.MaxValue, int.MinValue, 0);
            fcu.PowerActiveL2 = TypeConverter.ToInt32Null((int)TypeConverter.ToDouble(bytes, ref idx), int.MaxValue, int.MinValue, 0);
            fcu.PowerActiveL3 = TypeConverter.ToInt32Null((int)TypeConverter.ToDouble(bytes, ref idx), int.MaxValue, int.MinValue, 0);
            fcu.PowerReactiveL1 = TypeConverter.ToInt32Null((int)TypeConverter.ToDouble(bytes, ref idx), int.MaxValue, int.MinValue, 0);
            fcu.PowerReactiveL2 = TypeConverter.ToInt32Null((int)TypeConverter.ToDouble(bytes, ref idx), int.MaxValue, int.MinValue, 0);
            fcu.PowerReactiveL3 = TypeConverter.ToInt32Null((int)TypeConverter.ToDouble(bytes, ref idx), int.MaxValue, int.MinValue, 0);
            fcu.PowerApparentL1 = TypeConverter.ToInt32Null((int)TypeConverter.ToDouble(bytes, ref idx), int.MaxValue, int.MinValue, 0);
            fcu.PowerApparentL2 = TypeConverter.ToInt32Null((int)TypeConverter.ToDouble(bytes, ref idx), int.MaxValue, int.MinValue, 0);
            fcu.PowerApparentL3 = TypeConverter.ToInt32Null((int)TypeConverter.ToDouble(bytes, ref idx), int.MaxValue, int.MinValue, 0);
            fcu.PhiL1 = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), 3.2767e2, double.MinValue, 0d, 1d);
            fcu.PhiL2 = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), 3.2767e2, double.MinValue, 0d, 1d);
            fcu.PhiL3 = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), 3.2767e2, double.MinValue, 0d, 1d);

            return fcu;
        }

        /// <summary>
        /// Reads three doubles: the end value, then the relative end value and the relative ramped
        /// value. The end value is checked against maxAbs and multiplied by scale. The two relative
        /// values are checked against max.
        /// </summary>
        protected SetValueExt ToSetValueExt(byte[] bytes, ref int idx, double maxAbs, double max, double scale = 1.0)
        {
            var setpoint = new SetValueExt();

            setpoint.EndValue = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), maxAbs, double.MinValue, 0d, 1d) * scale;
            setpoint.RelEndValue = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), max, double.MinValue, 0d, 1d);
            setpoint.RelRamped = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), max, double.MinValue, 0d, 1d);

            return setpoint;
        }

        /// <summary>
        /// Writes the undefined sentinel when there is no value, so the receiver can tell that the
        /// setpoint is unset.
        /// </summary>
        private IEnumerable<byte> ProvideBytesSetpoint(double? value, double undefined)
        {
            if (value is null)
            {
                return BitConverter.GetBytes(undefined);
            }
            return BitConverter.GetBytes(value.Value);
        }

        /// <summary>
        /// Always consumes one double, then keeps it only if it is not the undefined sentinel and
        /// lies between min and max, inclusive. For example, with min 0, max 100 and undefined -1,
        /// the value 50 gives 50, while -1 or 120 give null.
        /// </summary>
        private double? ToSetpoint(byte[] bytes, ref int idx, double min, double max, double undefined)
        {
            double? setpoint = null;
            var value = TypeConverter.ToDouble(bytes, ref idx);
            if (value != undefined && value >= min && value <= max)
            {
                setpoint = value;
            }
            return setpoint;
        }

        /// <summary>
        /// Reads the year, then month, day, hour and minute, in that order. Each field is passed to
        /// a null converter with its type's MaxValue as the sentinel, which matches what
        /// ProvideBytesTime writes for missing fields.
        /// </summary>
        private Dto.Time ToTime(byte[] bytes, ref int idx)
        {
            return new Dto.Time
            {
                Year = TypeConverter.ToUInt16Null(TypeConverter.ToUInt16(bytes, ref idx, false), ushort.MaxValue, 0, 0),
                Month = TypeConverter.ToByteNull(TypeConverter.ToByte(bytes, ref idx), byte.MaxValue, 0, 0),
                Day = TypeConverter.ToByteNull(TypeConverter.ToByte(bytes, ref idx), byte.MaxValue, 0, 0),
                Hour = TypeConverter.ToByteNull(TypeConverter.ToByte(bytes, ref idx), byte.MaxValue, 0, 0),
                Minute = TypeConverter.ToByteNull(TypeConverter.ToByte(bytes, ref idx), byte.MaxValue, 0, 0)
            };
        }

        /// <summary>
        /// The inverse of ToTime: each missing field is written as its type's MaxValue, and the
        /// year goes through BitConverter.
        /// </summary>
        private IEnumerable<byte> ProvideBytesTime(Dto.Time time)
        {
            var result = new List<byte>();
            result.AddRange(BitConverter.GetBytes(time.Year ?? ushort.MaxValue));
            result.Add(time.Month.GetValueOrDefault(byte.MaxValue));
            result.Add(time.Day.GetValueOrDefault(byte.MaxValue));
            result.Add(time.Hour.GetValueOrDefault(byte.MaxValue));
            result.Add(time.Minute.GetValueOrDefault(byte.MaxValue));

            return result;
        }

        /// <summary>
        /// Layout of one time slot: group id, slot index, and a delete flag (1 for true, 0 for
        /// false). Then come the start and end times in ToTime layout, the weekday as one byte, and
        /// the active-power setpoint bytes.
        /// </summary>
        private IEnumerable<byte> ProvideBytesPowerMgmtTimeSlot(Dto.PowerMgmtTimeSlot powerMgmtTimeSlot, bool isDelete)
        {
            var result = new List<byte>
            {
                powerMgmtTimeSlot.IdGroup,
                powerMgmtTimeSlot.Idx,
                Convert.ToByte(isDelete)
            };
            result.AddRange(this.ProvideBytesTime(powerMgmtTimeSlot.TimeStart));
            result.AddRange(this.ProvideBytesTime(powerMgmtTimeSlot.TimeEnd));
            result.Add((byte)powerMgmtTimeSlot.Weekday);
            result.AddRange(BitConverter.GetBytes(powerMgmtTimeSlot.SetpointPowerActive));
            return result;
        }

        /// <summary>
        /// Wraps a time-slot payload as request 179 to CONSUME.
        /// </summary>
        private List<byte> CreateRequestSetPowerMgmtTimeSlot(List<byte> bytes)
        {
            return this.CreateRequest(bytes, 179, CONSUME);
        }

        /// <summary>
        /// Builds request 126 to BATPROT with the one-byte id as its only payload.
        /// </summary>
        private List<byte> CreateRequestGetWecBatteryProtectionShutdown(byte idWec)
        {
            return this.CreateRequest(new List<byte>() { idWec }, 126, BATPROT);
        }

        /// <summary>
        /// Wraps a payload as request 131 to IFACEL.
        /// </summary>
        private List<byte> CreateRequestSetFcuE3LongTimeParameters(List<byte> bytes)
        {
            return this.CreateRequest(bytes, 131, IFACEL);
        }
    }
}
