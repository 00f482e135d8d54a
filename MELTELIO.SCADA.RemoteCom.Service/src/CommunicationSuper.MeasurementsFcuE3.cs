/*
 * Requests real-time measurements from devices addressed by one-byte ids and turns each device's
 * reply into measurement objects. Each batch method builds one request per id with CreateRequest,
 * sends the batch through AcquireResponsesAsync, and then decodes each reply. The FCU/E3 and
 * FCU/E2 paths decode inline: an integer cursor walks the reply buffer, and each read takes it by
 * ref and moves it past the bytes it consumed. The RTU and Meteo2 paths instead pass an ordered
 * list of signal names to ProcessMeasurement, and the RTU path adds a phase angle computed from
 * power values. The single-id methods call their batch counterpart with a one-element array and
 * return the first result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.RemoteCom.Service
{
    public partial class CommunicationSuper : CommunicationExtended
    {
        /// <summary>
        /// Sends one code-131 request per id and decodes each reply, by position, into a
        /// Measurement whose signals carry fixed path names. The list holds one Measurement per
        /// reply, in the order AcquireResponsesAsync returns them. If fewer replies than ids come
        /// back, the list is shorter than the id list, and its entries can't be matched to ids by
        /// index alone.
        /// </summary>
        public async Task<IEnumerable<Measurement>> AcquireMeasurementsFcuE3RtAsync(IEnumerable<byte> idsFcuE3)
        {
            // Filled inside the loop, one entry per reply, so its length follows the number of
            // replies rather than the number of ids.
            var measurementsFcuE3 = new List<Measurement>();
            // Each id becomes a one-byte address list for CreateRequest. ToList builds every
            // request before the batch is handed over, and the three false flags match every other
            // batch call in this class.
            foreach (var response in await AcquireResponsesAsync(
                idsFcuE3
                    .Select(item => new List<byte> { item })
                    .Select(bytes => CreateRequest(bytes, 131, IFACEL, null, null)).ToList(),
                false, false, false))
            {
                // Cursor into this reply. It restarts at zero for each reply, and every
                // TypeConverter, ToDateTime and CheckErrorCode step below assumes the one before
                // it left the cursor exactly where the next field begins.
                int ifaceActIdx = 0;

                // Initial

                CheckErrorCode(response, ifaceActIdx + 1);
                // The error code sits at byte 1, after one leading byte, as in the other code-131
                // replies; two bytes are skipped, so the timestamp begins at byte 2.
                ifaceActIdx++;
                ifaceActIdx++;

                var measurement = new Measurement();
                // Added before its fields are filled. The list holds the reference, so the
                // Signals.Add calls further down still appear in the returned result.
                measurementsFcuE3.Add(measurement);

                // ToDateTime starts at byte 2 and moves the cursor past the bytes it reads. The
                // five bytes skipped next are not decoded at all.
                measurement.DateTime = ToDateTime(response, ref ifaceActIdx);
                ifaceActIdx += 5;

                // The millisecond field comes after the skipped block. It is read even when the
                // timestamp is null, so the cursor stays in line with the layout either way.
                ushort milleseconds = TypeConverter.ToUInt16(response, ref ifaceActIdx, false);

                // Milliseconds only refine a timestamp that exists. For example, 12:00:00 with 250
                // read here becomes 12:00:00.250, while a null timestamp stays null and the value
                // is dropped.
                if (measurement.DateTime.HasValue)
                {
                    measurement.DateTime = measurement.DateTime.Value.AddMilliseconds(milleseconds);
                }

                // From here on, the order of reads is the reply layout. Each signal is appended in
                // the order it is read, so its index in Signals equals its place in this sequence.
                // Inserting, removing or reordering a read shifts every later field in the buffer
                // and every later index in Signals.
                measurement.Signals.Add(
                    TypeConverter.ToSignalBool("WFARM1/Farm1/OpIndrSpt", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalBool("WFARM1/Farm1/AutoStrBlkSetCnd", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalBool("WFARM1/Farm1/ErrIndrSpt", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalBool("WAPC1/WCtl1/TurSptStop", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalBool("WAPC1/WCtl1/TurSptTrip", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalBool("WFARM1/TurDataTx1/TxBlkStrCmd", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalBool("WAPC1/WCtl1/TurSptFastDnCtl", response, ref ifaceActIdx));
                // One byte after the seven flags is skipped undecoded, so the active power doubles
                // start at the offset where the reply carries them.
                ifaceActIdx++;

                // Act Power

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/ExPreProc1/SptValWMin", response, ref ifaceActIdx));

                // The active power setpoints that follow are all decoded as doubles until the two
                // flags further down. No bytes sit between them, so their count must match the
                // reply exactly.
                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/ExPreProc1/ActSptWMinAbs", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WAPC1/WCtl1/CtlInSptWPct", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/ExPreProc1/RmpSptValWMinAbs", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WAPC1/WCtl1/WSptTur", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/ExPreProc1/ActSptWCtlRsv", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/ExPreProc1/ActSptWCtlRsvAbs", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WAPC1/WCtl1/RmpSptFdbWCtlRsv", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/ExPreProc1/RmpSptValWCtlRsvAbs", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/ExPreProc1/ActSptWHzRsv", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WAPC1/WCtl1/RmpSptFdbWHzRsv", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WAPC1/WCtl1/WRsvSptTur", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalBool("WFARM1/ExPreProc1/SptWOpnLoopCtlAct", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalBool("WFARM1/ExPreProc1/ActSptWGraCtlAct", response, ref ifaceActIdx));
                // Six bytes between the two control flags and the ramp-up value are skipped
                // undecoded. Changing this count misreads every value from the ramp rates onward.
                ifaceActIdx += 6;

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/ExPreProc1/ActSptWGraCtlRmpUp", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/ExPreProc1/ActSptWGraCtlRmpDn", response, ref ifaceActIdx));

                // Three frequency-mode flags come before two byte-sized selectors. These mixed
                // widths matter for the cursor, because each TypeConverter call advances it by its
                // own type's size.
                measurement.Signals.Add(
                    TypeConverter.ToSignalBool("WFARM1/ExPreProc1/ActSptFSMAct", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalBool("WFARM1/ExPreProc1/ActSptLFSMUnHzAct", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalBool("WFARM1/ExPreProc1/ActSptLFSMOvHzAct", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalByte("WAPC1/WCtl1/WCtlTypSel", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalByte("WAPC1/WCtl1/WLimMaxActInfo", response, ref ifaceActIdx));
                // Three undecoded bytes sit between the limit info byte and the limit value
                // double.
                ifaceActIdx += 3;

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WAPC1/WCtl1/WLimMaxActVal", response, ref ifaceActIdx));

                // Act Power Factor

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/ExPreProc1/ActSptVAr", response, ref ifaceActIdx));

                // The reactive section repeats the active section's pattern, with setpoint,
                // absolute value, ramp feedback and turbine setpoint for each of reactive power,
                // power angle and voltage. It is followed by a mode byte, flags and limit pairs.
                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/ExPreProc1/ActSptVArAbs", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WRPC1/VArCtl1/RmpSptFdbVAr", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/ExPreProc1/RmpSptValVArAbs", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WRPC1/VArCtl1/VArSptTur", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/ExPreProc1/ActSptPwrAng", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WRPC1/VArCtl1/RmpSptFdbAng", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WRPC1/VArCtl1/AngSptTur", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/ExPreProc1/ActSptVolts", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/ExPreProc1/ActSptVoltsAbs", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WRPC1/VArCtl1/RmpSptFdbV", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/ExPreProc1/RmpSptValVoltsAbs", response, ref ifaceActIdx));

                // The control mode is a single byte in the middle of the doubles and flags.
                // Reading it with a wider converter would move every field after it.
                measurement.Signals.Add(
                    TypeConverter.ToSignalByte("WFARM1/ExPreProc1/ActSptVArCtlMod", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalBool("WRPC1/VArCtl1/VArCtlAct", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalBool("WRPC1/VArCtl1/PwrAngCtlAct", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalBool("WRPC1/VArCtl1/VoltsCtlAct", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalByte("WRPC1/VArCtl1/VArCtlTypSel", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalByte("WRPC1/VArCtl1/VArLimMinInfo", response, ref ifaceActIdx));
                // Two bytes are skipped between the minimum limit's info byte and its value, but
                // seven sit between the maximum limit's info byte and its value (below). The two
                // pairs are not laid out alike, so each gap must be kept as written.
                ifaceActIdx += 2;

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WRPC1/VArCtl1/VArLimMinVal", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalByte("WRPC1/VArCtl1/VArLimMaxInfo", response, ref ifaceActIdx));
                ifaceActIdx += 7;

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WRPC1/VArCtl1/VArLimMaxVal", response, ref ifaceActIdx));

                // Farm Values

                measurement.Signals.Add(
                    TypeConverter.ToSignalBool("WFARM1/TurDataRx1/FarmComFlt", response, ref ifaceActIdx));

                // The turbine counts are single bytes. Together with the fault flag just before
                // them, they are followed by a four-byte gap before the farm power totals start.
                measurement.Signals.Add(
                    TypeConverter.ToSignalByte("WFARM1/Farm1/NumTurWdFarm", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalByte("WFARM1/TurDataRx1/NumAvlTur", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalByte("WFARM1/TurDataRx1/NumCtlTur", response, ref ifaceActIdx));
                ifaceActIdx += 4;

                // The nominal, measured and available power totals that follow are consecutive
                // doubles with no gaps, ending with wind speed and nacelle position averages.
                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/TurDataRx1/WActNomWdFarm", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/TurDataRx1/WMeasActFarmTot", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/TurDataRx1/WMeasActFarmCtlTot", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/TurDataRx1/WAvlMinTot", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/TurDataRx1/WAvlWdTot", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/TurDataRx1/WAvlHardwCapTot", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/TurDataRx1/WAvlIafmTot", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/TurDataRx1/WAvlExNoFarmTot", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/TurDataRx1/WdSpdActFarmAv", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/TurDataRx1/NacPosNorthCrdAv", response, ref ifaceActIdx));

                // Air pressure is the only unsigned 16-bit signal in this reply, and humidity is
                // the single byte after it. Five undecoded bytes then separate humidity from the
                // temperature average.
                measurement.Signals.Add(
                    TypeConverter.ToSignalUInt16("WFARM1/TurDataRx1/AirPresActFarmAv", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalByte("WFARM1/TurDataRx1/HumActFarmAv", response, ref ifaceActIdx));
                ifaceActIdx += 5;

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/TurDataRx1/TmpActFarmAv", response, ref ifaceActIdx));

                // The farm reactive nominal, measured and available values are consecutive
                // doubles. The last one is directly followed by the grid quantities.
                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/TurDataRx1/VArActNomWdFarm", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/TurDataRx1/VArMeasActFarmTot", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/TurDataRx1/VArAvlMinGriConnPt", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/TurDataRx1/VArAvlMaxGriConnPt", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/TurDataRx1/VArAvlMinRsvGriConnPt", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WFARM1/TurDataRx1/VArAvlMaxRsvGriConnPt", response, ref ifaceActIdx));

                // Electrical Quantities

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasVolts", response, ref ifaceActIdx));

                // Every grid quantity from here to the end of the loop body is a double read back
                // to back. This includes totals, RMS import and export values, per-phase voltages,
                // currents, powers and angles. Nothing follows the last angle, so the reply must
                // contain at least this many bytes for the final reads.
                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasVoltsRl", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasW", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasWRl", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasVAr", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasVArRl", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasVA", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasPF", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasPwrAng", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasHz", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSImptW", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSExptW", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSImptVAr", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSExptVAr", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSPPV12", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSPPV23", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSPPV31", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSPNV1", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSPNV2", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSPNV3", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSA1", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSA2", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSA3", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSW1", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSW2", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSW3", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSVAr1", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSVAr2", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSVAr3", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSVA1", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSVA2", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasRMSVA3", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasPwrAng1", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasPwrAng2", response, ref ifaceActIdx));

                measurement.Signals.Add(
                    TypeConverter.ToSignalDouble("WGRI1/FarmGri1/GriMeasPwrAng3", response, ref ifaceActIdx));
            }
            // One Measurement per reply, in reply order. An empty id sequence produces an empty
            // list.
            return measurementsFcuE3;
        }

        /// <summary>
        /// Decodes each RTU reply through ProcessMeasurement using an ordered list of grid, energy
        /// and setpoint names. It then appends a phase angle that the reply does not carry,
        /// computed from the active and reactive power signals.
        /// </summary>
        public async Task<IEnumerable<Measurement>> AcquireMeasurementsRtuRtAsync(IEnumerable<byte> idsRtu)
        {
            // Preparation

            var measurementsRtu = new List<Measurement>();
            // One empty Measurement is created per id before any request is sent, so results line
            // up with idsRtu by index. The loop fills entry idx from reply idx, so if fewer
            // replies come back, the trailing entries are returned as empty Measurements.
            measurementsRtu.AddRange(idsRtu.Select(item => new Measurement()));

            // Acquire

            var buffersRtu = await AcquireResponsesAsync(
                idsRtu
                    .Select(item => new List<byte> { item })
                    .Select(bytes => CreateRequest(bytes, 131, IFACEL, null, null)).ToList(),
                false, false, false);

            // Bounded by the reply count, not by the number of ids, so each pass pairs a reply
            // with the pre-created Measurement at the same position.
            for (int idx = 0; idx < buffersRtu.Count; idx++)
            {
                // The names are handed over in the order their values are decoded. The angle
                // computation below takes its inputs by position, so GriW and GriVAr must remain
                // the first two names here.
                ProcessMeasurement(
                    measurementsRtu[idx],
                    buffersRtu[idx],
                    new[]
                    {
                        "WAPC1/Meas1/GriW",
                        "WAPC1/Meas1/GriVAr",
                        "WAPC1/Meas1/GriVA",
                        "WAPC1/Meas1/GriPF",
                        "WAPC1/Meas1/GriHz",

                        "WAPC1/Meas1/GriPPV12",
                        "WAPC1/Meas1/GriPPV23",
                        "WAPC1/Meas1/GriPPV31",
                        "WAPC1/Meas1/GriA1",
                        "WAPC1/Meas1/GriA2",
                        "WAPC1/Meas1/GriA3",

                        "WAPC1/Meas1/TotWhExpt",
                        "WAPC1/Meas1/TotWhImpt",
                        "WRPC1/Meas1/TotVArhExpt",
                        "WRPC1/Meas1/TotVArhImpt",
                        "WAPC1/Meas1/OpTm",

                        "WAPC1/Meas1/GriW1",
                        "WAPC1/Meas1/GriW2",
                        "WAPC1/Meas1/GriW3",
                        "WRPC1/Meas1/GriVA1",
                        "WRPC1/Meas1/GriVA2",
                        "WRPC1/Meas1/GriVA3",

                        "WAPC1/ExWSpt1",
                        "WAPC1/ExWSpt2",
                        "WAPC1/ExWSpt3"
                    });

                // Created separately because its value is derived after decoding rather than read
                // from the buffer.
                var signalGriPhsAng =
                    new Signal
                    {
                        Name = "WAPC1/Meas1/GriPhsAng"
                    };

                // Signals[0] and Signals[1] are taken as GriW and GriVAr purely by index. This is
                // correct only while the measurement starts with no signals and those two names
                // lead the array above.
                var signalGriW = measurementsRtu[idx].Signals[0];
                var signalGriVAr = measurementsRtu[idx].Signals[1];

                // Both inputs must be Good. If either has any other validity, the derived angle is
                // marked Invalid instead of being computed from a doubtful value.
                if ((signalGriW.Quality.Validity == Validity.Good)
                    && (signalGriVAr.Quality.Validity == Validity.Good))
                {
                    // Atan2 with reactive power first, converted from radians to degrees, gives
                    // the quadrant-correct angle in the range -180 to 180. With W 100 and VAr 100
                    // the result is 45. With W 100 and VAr -100 it is -45. With W -100 and VAr 0
                    // it is 180. With W 0 and VAr 50 it is 90, a case where dividing VAr by W
                    // would not work.
                    double griPhsAng = Math.Atan2((double)signalGriVAr.Value, (double)signalGriW.Value) * (180.0 / Math.PI);

                    // Value computation

                    if (_baseSymbols != null
                        && _baseSymbols.TryGetValue("WAPC1/Meas1/GriPhsAng", out var baseSymbolWAPC1Meas1GriPhsAng))
                    {
                        // The computed angle is stored only when _baseSymbols exists and holds
                        // this name, and it is passed through RoundWithScale with that symbol.
                        // Otherwise the signal is still appended, but with no value assigned and
                        // its validity left as constructed.
                        signalGriPhsAng.Value = RoundWithScale(baseSymbolWAPC1Meas1GriPhsAng, griPhsAng);
                    }
                }
                else
                {
                    // No value is assigned in this branch. The Invalid flag is the only
                    // information the signal carries.
                    signalGriPhsAng.Quality.Validity = Validity.Invalid;
                }

                // Appended after everything ProcessMeasurement added, so the phase angle is the
                // last signal of each RTU measurement.
                measurementsRtu[idx].Signals.Add(signalGriPhsAng);
            }

            return measurementsRtu;
        }

        /// <summary>
        /// Works like the RTU method, using fourteen meteorological names and no derived signal.
        /// Entries line up by index with the ids passed in.
        /// </summary>
        public async Task<IEnumerable<Measurement>> AcquireMeasurementsMeteo2RtAsync(IEnumerable<byte> idsMeteo2)
        {
            // Preparation

            var measurementsMeteo2 = new List<Measurement>();
            // Pre-created per id, so the result always has as many entries as ids, whether or not
            // every device replied.
            measurementsMeteo2.AddRange(idsMeteo2.Select(item => new Measurement()));

            // Acquire

            var buffersMeteo2 = await AcquireResponsesAsync(
                idsMeteo2
                    .Select(item => new List<byte> { item })
                    .Select(bytes => CreateRequest(bytes, 131, IFACEL, null, null)).ToList(),
                false, false, false);

            // Reply idx fills Measurement idx. Entries after the last reply remain empty
            // Measurements.
            for (int idx = 0; idx < buffersMeteo2.Count; idx++)
            {
                // Acquire MET1/WdSpd1..4, WdDir1..2, HorWdSpd5, VerWdSpd5, WdDir5, EnvTmp1, EnvPres1, EnvHum1, EnvRn1, EnvLght1

                ProcessMeasurement(
                    measurementsMeteo2[idx],
                    buffersMeteo2[idx],
                    new[]
                    {
                        "MET1/WdSpd1",
                        "MET1/WdDir1",
                        "MET1/WdSpd2",
                        "MET1/WdDir2",
                        "MET1/WdSpd3",
                        "MET1/WdSpd4",
                        "MET1/HorWdSpd5",
                        "MET1/VerWdSpd5",
                        "MET1/WdDir5",
                        "MET1/EnvTmp1",
                        "MET1/EnvPres1",
                        "MET1/EnvHum1",
                        "MET1/EnvRn1",
                        "MET1/EnvLght1"
                    });
            }
            // Returned even when the reply count was lower than the id count. In that case the
            // trailing entries carry no signals.
            return measurementsMeteo2;
        }

        /// <summary>
        /// The byte[] argument binds to the enumerable overload, so this call does not recurse.
        /// Because that overload pre-creates one Measurement per id, First always finds an entry
        /// here, though it may be empty if no reply arrived.
        /// </summary>
        public async Task<Measurement> AcquireMeasurementsMeteo2RtAsync(byte idMeteo2)
        {
            return (await AcquireMeasurementsMeteo2RtAsync(new[] { idMeteo2 })).First();
        }

        /// <summary>
        /// As with Meteo2, the RTU batch method pre-creates one entry per id, so First has an
        /// element even when no reply came back.
        /// </summary>
        public async Task<Measurement> AcquireMeasurementRtuRtAsync(byte idRtu)
        {
            return (await AcquireMeasurementsRtuRtAsync(new[] { idRtu })).First();
        }

        /// <summary>
        /// The FCU/E2 batch method adds one entry per reply rather than per id. If no reply comes
        /// back, the list is empty and First throws InvalidOperationException.
        /// </summary>
        public async Task<MeasurementFcuE2Ext> AcquireMeasurementFcuE2ExtRtAsync(byte idFcuE2)
        {
            return (await AcquireMeasurementsFcuE2ExtRtAsync(new[] { idFcuE2 })).First();
        }

        /// Acquire measurement from FCU/E2
        public async Task<List<MeasurementFcuE2Ext>> AcquireMeasurementsFcuE2ExtRtAsync(IEnumerable<byte> idsFcuE2)
        {
            // Preparation

            var measurementsFcuE2ExtRt = new List<MeasurementFcuE2Ext>();

            // Build request buffers

            var requests = new List<List<byte>>();

            // One code-131 request per id, the same request code used for the FCU/E3, RTU and
            // Meteo2 replies.
            foreach (byte id in idsFcuE2)
            {
                requests.Add(CreateRequest(new List<byte> { id }, 131, IFACEL, null, null));
            }

            // Acquire
            var buffers = await AcquireResponsesAsync(requests, false, false, false);
            // One MeasurementFcuE2Ext per reply, in reply order. The cursor restarts at zero for
            // each buffer.
            foreach (var buffer in buffers)
            {
                // Error Codes
                int ifaceActIdx = 0;

                // Error Codes

                ifaceActIdx++;
                // The header matches the FCU/E3 reply: byte 0 is stepped over, the error code at
                // byte 1 is checked, and the cursor then moves to byte 2 for the timestamp.
                CheckErrorCode(buffer, ifaceActIdx);
                ifaceActIdx++;

                var measurementFcuE2Ext = new MeasurementFcuE2Ext();
                // ToDateTime2 and then ToSystemFcuE2 each advance the cursor, so the energy values
                // begin directly after the system block. Reordering these two reads would misplace
                // everything after them.
                measurementFcuE2Ext.DateTime = ToDateTime2(buffer, ref ifaceActIdx);
                measurementFcuE2Ext.FcuE2System = ToSystemFcuE2(buffer, ref ifaceActIdx);

                // Added before the energy fields are assigned. Because the list holds the
                // reference, those assignments are visible in the returned list.
                measurementsFcuE2ExtRt.Add(measurementFcuE2Ext);

                measurementFcuE2Ext.EnergyProduced =
                    TypeConverter.ToDoubleNull(TypeConverter.ToDouble(buffer, ref ifaceActIdx), 4294967295.0, double.MinValue, 0.0, 1.0);

                measurementFcuE2Ext.EnergyConsumed =
                    TypeConverter.ToDoubleNull(TypeConverter.ToDouble(buffer, ref ifaceActIdx), 4294967295.0, double.MinValue, 0.0, 1.0);

                measurementFcuE2Ext.EnergyReactiveProdInd =
                    TypeConverter.ToDoubleNull(TypeConverter.ToDouble(buffer, ref ifaceActIdx), 4294967295.0, double.MinValue, 0.0, 1.0);

                measurementFcuE2Ext.EnergyReactiveProdCap =
                    TypeConverter.ToDoubleNull(TypeConverter.ToDouble(buffer, ref ifaceActIdx), 4294967295.0, double.MinValue, 0.0, 1.0);

                measurementFcuE2Ext.OperatingHours =
                    TypeConverter.ToDoubleNull(TypeConverter.ToDouble(buffer, ref ifaceActIdx), 4294967295.0, double.MinValue, 0.0, 1.0);
            }

            return measurementsFcuE2ExtRt;
        }

        /// <summary>
        /// Returns the first decoded entry. The batch method adds one entry per reply, so an empty
        /// reply list makes First throw InvalidOperationException.
        /// </summary>
        public async Task<MeasurementFcuE2> AcquireMeasurementFcuE2RtOldAsync(byte idFcuE2)
        {
            return (await AcquireMeasurementsFcuE2RtOldAsync(new[] { idFcuE2 })).First();
        }

        /// Acquire measurement from FCU/E2
        public async Task<List<MeasurementFcuE2>> AcquireMeasurementsFcuE2RtOldAsync(IEnumerable<byte> idsFcuE2)
        {
            // Preparation

            var measurementsFcuE2 = new List<MeasurementFcuE2>();

            // Build request buffers

            var requests = new List<List<byte>>();

            foreach (byte id in idsFcuE2)
            {
                // This path sends request code 133, whereas the extended FCU/E2 path sends 131, so
                // the two methods read replies produced by different requests.
                requests.Add(CreateRequest(new List<byte> { id }, 133, IFACEL, null, null));
            }

            // The same three false flags as the other batch calls. Each returned buffer becomes
            // one MeasurementFcuE2 in reply order.
            var buffers = await AcquireResponsesAsync(requests, false, false, false);
            foreach (var buffer in buffers)
            {
                // Error Codes
                int ifaceActIdx = 0;

                // Error Codes

                ifaceActIdx++;
                // The same header handling as the extended path: the error code at byte 1 is
                // checked, then the cursor lands on byte 2.
                CheckErrorCode(buffer, ifaceActIdx);
                ifaceActIdx++;

                var measurementFcuE2 = new MeasurementFcuE2();
                // Only the timestamp and the system block are decoded. Any bytes after the system
                // block are left unread, so this type carries no energy or operating-hours values.
                measurementFcuE2.DateTime = ToDateTime2(buffer, ref ifaceActIdx);
                measurementFcuE2.FcuE2System = ToSystemFcuE2(buffer, ref ifaceActIdx);

                measurementsFcuE2.Add(measurementFcuE2);
            }

            return measurementsFcuE2;
        }

        /// <summary>
        /// Wraps AcquireControllersFcuE2RtAsync with a one-element array. First throws
        /// InvalidOperationException if that call yields an empty sequence.
        /// </summary>
        public async Task<ControllerFcuE2> AcquireControllerFcuE2RtAsync(byte idFcuE2)
        {
            return (await AcquireControllersFcuE2RtAsync(new[] { idFcuE2 })).First();
        }
    }
}
