/*
 * Fetches data from the remote device link and decodes the binary replies into transfer objects: a
 * notification, measurements per id, power-management time slots per group, scheduled plant
 * control items and a software version. Each method builds requests tagged with a DevicePncId,
 * awaits AcquireResponsesAsync, then walks each reply with one running index that TypeConverter
 * and the date helpers advance by ref. The reads must stay in the exact order and width of the
 * byte layout, because one misplaced read shifts every field after it. Three of the methods call
 * CheckErrorCode before they decode.
 */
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
        public async Task<Notification> GetInitMessageAsync()
        {
            var response = await AcquireResponsesAsync(CreateRequest((byte)DevicePncId.REMOTE_COM_INI, nameof(DevicePncId.REMOTE_COM_INI))).ConfigureAwait(false);

            // Only the first reply is decoded and any others are ignored. First throws
            // InvalidOperationException if no reply came back.
            byte[] bytes = response.First();
            int index = 0;

            // CheckErrorCode gets index by value, so the field reads below still start at byte 0.
            CheckErrorCode(bytes, index);

            return new Notification
            {
                DateTimeCreated = ToDate(bytes, ref index),
                DateTimeStart = ToDate(bytes, ref index),
                DateTimeEnd = ToDate(bytes, ref index),
                UserLevelShow = (UserLevel?)TypeConverter.ToByte(bytes, ref index),
                NotificationType = (NotificationType?)TypeConverter.ToByte(bytes, ref index),
                AuthorUserName = TypeConverter.ToString(bytes, ref index, StringLength.VarChat20),
                Message = TypeConverter.ToString(bytes, ref index, StringLength.VarChat1000)
            };
        }

        public async Task<List<Measurement1CSEVSEa>> GetMeasurements1CSEVSEaAsync(IEnumerable<byte> ids)
        {
            var measurements = new List<Measurement1CSEVSEa>();

            // Each id becomes its own request that carries that single byte as its parameter. An
            // empty ids sequence sends no requests and returns an empty list.
            var idsRequest = ids.Select(item => new List<byte> { item }).Select(bytes => CreateRequest(bytes, (byte)DevicePncId.IFACEL, nameof(DevicePncId.IFACEL))).ToList();

            var response = await AcquireResponsesAsync(idsRequest).ConfigureAwait(false);

            foreach (byte[] bytes in response)
            {
                // Byte 0 is not read. The error code sits at byte 1, and the increment below moves
                // decoding to byte 2.
                int index = 1;

                CheckErrorCode(bytes, index);
                ++index;

                var measurement = new Measurement1CSEVSEa
                {
                    DateTime = ToDateTime2(bytes, ref index),
                    PowerActiveRequested = TypeConverter.ToDouble(bytes, ref index),
                    PowerActiveSystem = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index)),
                    PowerActiveAvailable = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index)),
                    PowerActiveDC = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index)),
                    PowerActiveGrid = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index)),

                    PowerReactiveSetpoint = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index)),
                    PowerReactive = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index)),
                    PowerReactiveAvailable = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index)),
                    CosPhiSetpoint = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index)),
                    Q_PSetpoint = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index)),

                    SystemLimitationStation = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index)),
                    Fan1 = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index)),
                    Fan2 = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index)),
                    Fan3 = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index)),

                    StatusOverviewGrid = (StatusOverview?)(byte?)TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index)),
                    StatusOverviewDC = (StatusOverview?)(byte?)TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index)),
                    StatusOverviewStation = (StatusOverview?)(byte?)TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index)),
                };

                measurements.Add(measurement);

                // One value packs two 3-bit fan states: bits 0–2 for fan 1 and bits 3–5 for fan 2.
                // For example, 19 (0b010011) gives fan 1 = 3 and fan 2 = 2. Bits 6–7 are ignored.
                // If the value is null, both fan statuses keep their defaults.
                var statusBits = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index));
                if (statusBits is not null)
                {
                    // Casting the double to byte drops any fractional part before the bits are
                    // masked.
                    byte bitField = (byte)statusBits;

                    measurement.StatusFan1 = (StatusFan)(bitField & 0b00000111);
                    measurement.StatusFan2 = (StatusFan)((bitField & 0b00111000) >> 3);
                }

                // Fan 3 has its own value in the reply and is not part of the packed field above.
                measurement.StatusFan3 = (StatusFan?)(byte?)TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index));

                measurement.StationInformation1 = (StatusInformation1?)(byte?)TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index));

                measurement.StatusSmokeDetector1 = (StatusSmokeDetector?)(byte?)TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index));

                measurement.StatusSmokeDetector2 = (StatusSmokeDetector?)(byte?)TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index));

                measurement.StatusInverter1 = (StatusInverter?)(byte?)TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index));

                measurement.StatusInverter2 = (StatusInverter?)(byte?)TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref index));
            }

            return measurements;
        }

        public async Task<IEnumerable<PowerMgmtTimeSlot>> GetRemoteComPowerMgmtTimeSlotsAsync(IEnumerable<byte> idsGroup)
        {
            var powerMgmtTimeSlots = new List<PowerMgmtTimeSlot>();

            // One request is sent per group id. Each reply describes the slots of one group.
            var idsRequest = idsGroup.Select(idGroup => new List<byte> { idGroup }).Select(bytes => CreateRequest(bytes, (byte)DevicePncId.CONSUME, nameof(DevicePncId.CONSUME))).ToList();

            var response = await AcquireResponsesAsync(idsRequest).ConfigureAwait(false);

            foreach (var bytes in response)
            {
                // These replies get no error-code check. The group id is at byte 0, byte 1 is
                // skipped, and the slot count is at byte 2.
                int index = 0;

                byte idGroup = TypeConverter.ToByte(bytes, ref index);
                ++index;

                byte quantity = TypeConverter.ToByte(bytes, ref index);

                // The slot count comes from the reply itself. A count of zero adds no slots for
                // that group. Idx is the slot's position within its group's reply.
                for (byte i = 0; i < quantity; ++i)
                {
                    var powerMgmtTimeSlot = new PowerMgmtTimeSlot
                    {
                        Idx = i,
                        IdGroup = idGroup
                    };
                    powerMgmtTimeSlots.Add(powerMgmtTimeSlot);

                    // Each slot record is read in this order: start time, end time, weekday byte,
                    // one skipped byte, 16-bit active-power setpoint, 20-character user name, and
                    // one more skipped byte. The next slot starts right after that.
                    powerMgmtTimeSlot.TimeStart = ToTime(bytes, ref index);
                    powerMgmtTimeSlot.TimeEnd = ToTime(bytes, ref index);
                    powerMgmtTimeSlot.Weekday = (Weekday)TypeConverter.ToByte(bytes, ref index);
                    ++index;
                    powerMgmtTimeSlot.SetpointPowerActive = TypeConverter.ToUInt16(bytes, ref index, isTSP: false);
                    powerMgmtTimeSlot.UserName = TypeConverter.ToString(bytes, ref index, StringLength.VarChat20);
                    ++index;
                }
            }

            return powerMgmtTimeSlots;
        }

        public async Task<IEnumerable<ScheduleWecCtrlItem>> GetScheduleWecCtrlAsync(Range range, byte idPlant)
        {
            var scheduleCtrlItems = new List<ScheduleWecCtrlItem>();

            // The plant id is sent as an extra parameter with the range requests, so the reply can
            // be paged in blocks.
            var request = CreateRequestsRange(range, (byte)DevicePncId.PLANTCTR, nameof(DevicePncId.PLANTCTR), param: new List<byte> { idPlant });

            var response = await AcquireResponsesAsync(request).ConfigureAwait(false);

            foreach (var bytes in response)
            {
                CheckErrorCode(bytes);

                int index = 1;

                // UpdateRange reads the block details from this reply into range and advances
                // index. The two bytes after them are skipped. The loop below then runs for the
                // entry count that range holds for this block.
                UpdateRange(range, bytes, ref index);
                index += 2;

                ushort idx = 0;
                while (idx < range.CntEntriesPerBlockResponse)
                {
                    ScheduleWecCtrlItem scheduleWecCtrlItem = new ScheduleWecCtrlItem();

                    // idx restarts at zero for every reply, so Idx numbers entries within a block,
                    // not across the whole range.
                    scheduleWecCtrlItem.Idx = (byte)idx;
                    scheduleWecCtrlItem.DateTime = ToDateTime(bytes, ref index);

                    scheduleWecCtrlItem.CtrlAction.IdPlant = TypeConverter.ToByte(bytes, ref index);
                    scheduleWecCtrlItem.CtrlAction.TypePlant = TypeConverter.ToByte(bytes, ref index);
                    scheduleWecCtrlItem.CtrlAction.CtrlValue = (CtrlValue)TypeConverter.ToByte(bytes, ref index);
                    // Two bytes after the control value are skipped before the stop flags.
                    index += 2;

                    scheduleWecCtrlItem.CtrlAction.Is90DegreeStop = TypeConverter.ToBool(bytes, ref index);
                    scheduleWecCtrlItem.CtrlAction.IsStopGradient = TypeConverter.ToBool(bytes, ref index);
                    scheduleWecCtrlItem.CtrlAction.IsStopForce = TypeConverter.ToBool(bytes, ref index);
                    var isStopExternOff = TypeConverter.ToBool(bytes, ref index);
                    var isStopExternStart = TypeConverter.ToBool(bytes, ref index);
                    var isStopExternStop = TypeConverter.ToBool(bytes, ref index);
                    // The three extern flags collapse into one StopExtern value, with precedence
                    // Off, then Start, then Stop. If Start and Stop are both set, the result is
                    // Start. If none is set, StopExtern keeps its default.
                    if (isStopExternOff)
                        scheduleWecCtrlItem.CtrlAction.StopExtern = StopExtern.Off;
                    else if (isStopExternStart)
                        scheduleWecCtrlItem.CtrlAction.StopExtern = StopExtern.Start;
                    else if (isStopExternStop)
                        scheduleWecCtrlItem.CtrlAction.StopExtern = StopExtern.Stop;
                    scheduleWecCtrlItem.NameUser = TypeConverter.ToString(bytes, ref index, StringLength.VarChat20);
                    // The 17 bytes after the user name are skipped so that index lands on the next
                    // entry.
                    index += 17;

                    scheduleCtrlItems.Add(scheduleWecCtrlItem);

                    ++idx;
                }
            }

            return scheduleCtrlItems;
        }

        public async Task<Version> GetSoftwareVersionAsync(ControlType controlType)
        {
            var bytes = await AcquireResponsesAsync(CreateRequest(new List<byte>() { (byte) controlType }, (byte)DevicePncId.PLANTPAR, nameof(DevicePncId.PLANTPAR))).ConfigureAwait(false);

            // Byte 0 is skipped and no error code is checked. Only the first reply is used.
            int index = 1;
            var firmware = bytes.First();

            // The version arrives as one double. The integer part is major, and the first four
            // fractional digits hold minor and minor-minor as two digits each. For example, 3.0512
            // gives a fraction formatted "0.0512", then digits "0512", so minor = 5 and minorMinor
            // = 12. N4 rounds the fraction to four places. Splitting on both comma and dot handles
            // either culture decimal separator.
            var rawVersion = TypeConverter.ToDouble(firmware, ref index);
            int major = (int)rawVersion;
            var rawMinorMinor = rawVersion - major;
            var minorParts = rawMinorMinor.ToString("N4").Split(new char[] { ',', '.' });
            byte minor = byte.Parse(minorParts[1].Substring(0, 2));
            byte minorMinor = byte.Parse(minorParts[1].Substring(2, 2));

            return new Version(major, minor, minorMinor);
        }
    }
}
