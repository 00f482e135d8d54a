/*
 * Builds measurement objects from the byte responses of field devices, one request per device id.
 * Each public method turns the ids into one-byte payloads, wraps each payload with CreateRequest
 * using a request code and IFACEL, and sends them all through AcquireResponsesAsync. The 3CS-EVSEa
 * path decodes fixed fields by passing one shared index by ref through ToDateTime2 and
 * ToChargingStation. The FCU paths instead hand each response and an ordered list of signal names
 * to ProcessMeasurement. Results are paired with ids purely by position, so responses[i] is
 * treated as the answer for the i-th id. Single-id overloads wrap the list versions and return the
 * first element.
 */
using MELTELIO.SCADA.RemoteCom.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MELTELIO.SCADA.RemoteCom.Service
{
    public partial class CommunicationSuper : CommunicationExtended
    {
        #region 3CS-EVSEa

        /// <summary>
        /// Produces one Measurement3CSEVSEa per returned response, in response order, and not one
        /// per requested id.
        /// </summary>
        public async Task<List<Measurement3CSEVSEa>> AcquireMeasurements3CSEVSEaAsync(IEnumerable<byte> ids)
        {
            // The result list grows only inside the loop below, so it is empty when no responses
            // come back.
            List<Measurement3CSEVSEa> measurements3CSEVSEa = new List<Measurement3CSEVSEa>();

            // One request per id, each carrying only that id byte, with request code 0x86 on
            // interface IFACEL. Responses are decoded in the order they are returned.
            List<byte[]> responsesCablox = await AcquireResponsesAsync(
                ids.Select(item => new List<byte> { item })
                    .Select(bytes => CreateRequest(bytes, 0x86, IFACEL)).ToList());

            // Every response is decoded with the same fixed layout: an error code, a timestamp and
            // four charging-station blocks.
            foreach (var item in responsesCablox)
            {
                // Offset 0 is never read here. The error code sits at offset 1, and decoding of
                // the payload starts at offset 2.
                int index = 1;

                // prüfe auf Fehler
                CheckErrorCode(item, index);
                // Moves past the error-code byte by hand, because CheckErrorCode receives index by
                // value and cannot advance it.
                index++;

                // Object initializer assignments run in the order written. The shared ref index
                // therefore moves from the timestamp through stations 1 to 4 in turn, and
                // reordering these lines would shift every field onto the wrong bytes.
                measurements3CSEVSEa.Add(new Measurement3CSEVSEa
                {
                    DateTime = ToDateTime2(item, ref index),
                    ChargingStation1 = ToChargingStation(item, ref index),
                    ChargingStation2 = ToChargingStation(item, ref index),
                    ChargingStation3 = ToChargingStation(item, ref index),
                    ChargingStation4 = ToChargingStation(item, ref index)
                });
            }

            // The list keeps the order in which AcquireResponsesAsync returned the responses.
            return measurements3CSEVSEa;
        }

        #endregion

        #region Inverter

        private MeasurementInverter ToMeasurementInverter(byte[] bytes, ref int idx)
        {
            // A fresh object is built per call, so the decoded blocks share no state.
            MeasurementInverter measurementInverter = new MeasurementInverter();

            // The property order defines the byte layout: L1, L2 and L3 currents first, then the
            // three ZW values. Swapping lines changes which bytes feed which property.
            measurementInverter.CurrentL1 = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), uint.MaxValue, double.MinValue, 0, 1);
            measurementInverter.CurrentL2 = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), uint.MaxValue, double.MinValue, 0, 1);
            measurementInverter.CurrentL3 = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), uint.MaxValue, double.MinValue, 0, 1);
            measurementInverter.VoltageZW = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), uint.MaxValue, double.MinValue, 0, 1);
            measurementInverter.CurrentZW = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), uint.MaxValue, double.MinValue, 0, 1);
            measurementInverter.PowerActiveZW = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), uint.MaxValue, double.MinValue, 0, 1);

            return measurementInverter;
        }

        #endregion

        #region Charging station

        /// <summary>
        /// Reads ten consecutive values into one station. AcquireMeasurements3CSEVSEaAsync calls it
        /// four times in a row, so station 2 starts exactly where station 1 left idx, and so on.
        /// </summary>
        private ChargingStation ToChargingStation(byte[] bytes, ref int idx)
        {
            // A new instance per call keeps the four stations of one response independent.
            var chargingStation = new ChargingStation();

            // The ten reads must stay in this order, requested, max and actual voltage, then the
            // same three for current, then power, SoC, balance minutes and DC/DC module count,
            // because each read advances idx.
            chargingStation.VoltageRequested = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), uint.MaxValue, double.MinValue, 0, 1);
            chargingStation.VoltageMax = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), uint.MaxValue, double.MinValue, 0, 1);
            chargingStation.Voltage = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), uint.MaxValue, double.MinValue, 0, 1);
            chargingStation.CurrentRequested = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), uint.MaxValue, double.MinValue, 0, 1);
            chargingStation.CurrentMax = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), uint.MaxValue, double.MinValue, 0, 1);
            chargingStation.Current = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), uint.MaxValue, double.MinValue, 0, 1);
            chargingStation.PowerActive = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), uint.MaxValue, double.MinValue, 0, 1);
            chargingStation.Soc = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), uint.MaxValue, double.MinValue, 0, 1);
            chargingStation.MinutesBalanceTimeMinimal = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), uint.MaxValue, double.MinValue, 0, 1);
            chargingStation.CountModulsDCDC = TypeConverter.ToDoubleNull(TypeConverter.ToDouble(bytes, ref idx), uint.MaxValue, double.MinValue, 0, 1);

            return chargingStation;
        }

        #endregion

        #region FCU-RT

        /// <summary>
        /// Acquire measurements of FCU-RT. Measurements for multiple FCU-RTs
        /// </summary>
        public async Task<IEnumerable<Measurement>> AcquireMeasurementsFcuRtAsync(IEnumerable<byte> idsFcu)
        {
            // idsFcu is enumerated twice, here and when the requests are built. A lazily produced
            // sequence must yield the same ids both times, or the counts will not line up.
            List<Measurement> measurementsFcu = new List<Measurement>();
            // Creates one empty Measurement per id in advance, so ProcessMeasurement can fill them
            // by index.
            measurementsFcu.AddRange(idsFcu.Select(item => new Measurement()));

            List<byte[]> responses = await AcquireResponsesAsync(
                idsFcu.Select(item => new List<byte> { item })
                    .Select(bytes => CreateRequest(bytes, 0x83, IFACEL)).ToList());

            // The loop is bounded by responses.Count rather than the id count. Measurements with
            // no matching response are returned unfilled.
            for (int i = 0; i < responses.Count; i++)
            {
                // Thirteen signal names are passed for every response, covering grid power,
                // reactive power, power factor, frequency, phase voltages and currents, and three
                // external setpoints. The list is rebuilt on each iteration.
                ProcessMeasurement(measurementsFcu[i], responses[i], new List<string>
                {
                    "WAPC1/Meas1/GriW", "WAPC1/Meas1/GriVAr", "WAPC1/Meas1/GriPF", "WAPC1/Meas1/GriHz",
                    "WAPC1/Meas1/GriPNV1", "WAPC1/Meas1/GriPNV2", "WAPC1/Meas1/GriPNV3", "WAPC1/Meas1/GriA1",
                    "WAPC1/Meas1/GriA2", "WAPC1/Meas1/GriA3", "WAPC1/ExWSpt1", "WAPC1/ExWSpt2", "WAPC1/ExWSpt3"
                });
            }

            // One Measurement per id, in the order the ids were given.
            return measurementsFcu;
        }

        /// <summary>
        /// The list built inside holds exactly one element for one id, so First always has
        /// something to return.
        /// </summary>
        public async Task<Measurement> AcquireMeasurementFcuRtAsync(byte idFcu) =>
            (await AcquireMeasurementsFcuRtAsync(new byte[] { idFcu })).First();

        #endregion

        #region FCU-E2

        /// <summary>
        /// A byte[] argument does not convert to byte, so this selects the IEnumerable&lt;byte&gt;
        /// overload and does not recurse into itself.
        /// </summary>
        public async Task<Measurement> AcquireMeasurementsFcuE2RtAsync(byte idFcuE2) =>
            (await AcquireMeasurementsFcuE2RtAsync(new byte[] { idFcuE2 })).First();

        /// <summary>
        /// The same devices are queried four times with request codes 0x83, 0x85, 0x86 and 0x87.
        /// Each pass adds its signals into the same Measurement per id, so one object ends up
        /// holding the Meas1, Meas2, parameter and WPPD1 signal groups.
        /// </summary>
        public async Task<IEnumerable<Measurement>> AcquireMeasurementsFcuE2RtAsync(IEnumerable<byte> idsFcuE2)
        {
            // Each of the four passes below writes into these same objects, so signals from all
            // request codes collect on one Measurement per id.
            List<Measurement> measurementsFcuE2 = new List<Measurement>();
            measurementsFcuE2.AddRange(idsFcuE2.Select(item => new Measurement()));
            // The variable is reassigned by every pass. Only the current pass's responses are held
            // at any time.
            List<byte[]> responses;

            // The first pass uses code 0x83, the same code as the FCU-RT path, but with a longer
            // signal list.
            responses = await AcquireResponsesAsync(
                idsFcuE2.Select(item => new List<byte> { item })
                    .Select(bytes => CreateRequest(bytes, 0x83, IFACEL)).ToList());

            // The first pass pairs the Meas1 grid values and per-phase WRPC1 values with the i-th
            // pre-created measurement, and ends with energy counters and operating time.
            for (int i = 0; i < responses.Count; i++)
            {
                ProcessMeasurement(measurementsFcuE2[i], responses[i], new List<string>
                {
                    "WAPC1/Meas1/GriV", "WAPC1/Meas1/GriVRel", "WAPC1/Meas1/GriW", "WAPC1/Meas1/GriWRel",
                    "WAPC1/Meas1/GriVAr", "WAPC1/Meas1/GriVArRel", "WAPC1/Meas1/GriVA", "WAPC1/Meas1/GriPF",
                    "WAPC1/Meas1/GriPhsAng", "WAPC1/Meas1/GriHz", "WAPC1/Meas1/GriPPV12", "WAPC1/Meas1/GriPPV23",
                    "WAPC1/Meas1/GriPPV31", "WAPC1/Meas1/GriPNV1", "WAPC1/Meas1/GriPNV2", "WAPC1/Meas1/GriPNV3",
                    "WAPC1/Meas1/GriA1", "WAPC1/Meas1/GriA2", "WAPC1/Meas1/GriA3", "WAPC1/Meas1/GriW1",
                    "WAPC1/Meas1/GriW2", "WAPC1/Meas1/GriW3", "WRPC1/Meas1/GriVA1", "WRPC1/Meas1/GriVA2",
                    "WRPC1/Meas1/GriVA3", "WRPC1/Meas1/GriVAr1", "WRPC1/Meas1/GriVAr2", "WRPC1/Meas1/GriVAr3",
                    "WRPC1/Meas1/GriPhsAng1", "WRPC1/Meas1/GriPhsAng2", "WRPC1/Meas1/GriPhsAng3",
                    "WAPC1/Meas1/TotWhExpt", "WAPC1/Meas1/TotWhImpt", "WRPC1/Meas1/TotVArhExpt", "WRPC1/Meas1/TotVArhImpt",
                    "WAPC1/Meas1/OpTm"
                });
            }
            // The second pass, with code 0x85, requests the Meas2 group. Its name list mirrors the
            // Meas1 list but leaves out the energy counters and OpTm.
            responses = await AcquireResponsesAsync(
                idsFcuE2.Select(item => new List<byte> { item })
                    .Select(bytes => CreateRequest(bytes, 0x85, IFACEL)).ToList());

            // Writes into the same measurementsFcuE2[i] as the first pass, so both groups end up
            // on one object.
            for (int i = 0; i < responses.Count; i++)
            {
                ProcessMeasurement(measurementsFcuE2[i], responses[i], new List<string>
                {
                    "WAPC1/Meas2/GriV", "WAPC1/Meas2/GriVRel", "WAPC1/Meas2/GriW", "WAPC1/Meas2/GriWRel",
                    "WAPC1/Meas2/GriVAr", "WAPC1/Meas2/GriVArRel", "WAPC1/Meas2/GriVA", "WAPC1/Meas2/GriPF",
                    "WAPC1/Meas2/GriPhsAng", "WAPC1/Meas2/GriHz", "WAPC1/Meas2/GriPPV12", "WAPC1/Meas2/GriPPV23",
                    "WAPC1/Meas2/GriPPV31", "WAPC1/Meas2/GriPNV1", "WAPC1/Meas2/GriPNV2", "WAPC1/Meas2/GriPNV3",
                    "WAPC1/Meas2/GriA1", "WAPC1/Meas2/GriA2", "WAPC1/Meas2/GriA3", "WAPC1/Meas2/GriW1",
                    "WAPC1/Meas2/GriW2", "WAPC1/Meas2/GriW3", "WRPC1/Meas2/GriVA1", "WRPC1/Meas2/GriVA2",
                    "WRPC1/Meas2/GriVA3", "WRPC1/Meas2/GriVAr1", "WRPC1/Meas2/GriVAr2", "WRPC1/Meas2/GriVAr3",
                    "WRPC1/Meas2/GriPhsAng1", "WRPC1/Meas2/GriPhsAng2", "WRPC1/Meas2/GriPhsAng3"
                });
            }

            #region WAPC1-Channel-Parameter

            // Code 0x86 returns the WAPC1 and WRPC1 control and setpoint parameters rather than grid
            // measurements.
            responses = await AcquireResponsesAsync(
                idsFcuE2.Select(item => new List<byte> { item })
                    .Select(bytes => CreateRequest(bytes, 0x86, IFACEL)).ToList());

            // Each response still goes to the measurement at the same index as in the earlier
            // passes.
            for (int i = 0; i < responses.Count; i++)
            {
                // The names mix WAPC1 and WRPC1 keys in one list. The order given here is the
                // order ProcessMeasurement receives them.
                ProcessMeasurement(measurementsFcuE2[i], responses[i], new List<string>
                {
                    "WAPC1/CtlOp", "WAPC1/TurNumCtlAvl", "WAPC1/InfoIntf1", "WAPC1/InfoIntf2", "WAPC1/InfoIntf3",
                    "WAPC1/CtGraWSpt", "WAPC1/CtlIntnWSpt", "WAPC1/CtlIntnDelSpt", "WRPC1/CtlIntnVArSpt",
                    "WRPC1/CtlIntnVSpt", "WAPC1/CtlLimWMin", "WAPC1/CtlLimWMax", "WRPC1/CtlLimVArMin",
                    "WRPC1/CtlLimVArMax", "WAPC1/CtlLimWIRea", "WRPC1/CtlLimVArI", "WAPC1/ExWSpt1", "WAPC1/ExWRlSpt1",
                    "WAPC1/ExWRmpSpt1", "WAPC1/ExWSpt2", "WAPC1/ExWRlSpt2", "WAPC1/ExWRmpSpt2", "WAPC1/ExWSpt3",
                    "WAPC1/ExWRlSpt3", "WAPC1/ExWRmpSpt3", "WAPC1/ExWSpt4", "WAPC1/ExWRlSpt4", "WAPC1/ExWRmpSpt4",
                    "WAPC1/WSpt", "WAPC1/CtlInWSpt", "WAPC1/WSptRl", "WAPC1/WMod", "WAPC1/WSt", "WAPC1/CtlLimWI",
                    "WAPC1/ExDelSpt", "WAPC1/ExDelSptRl", "WAPC1/ExDelSptRlIn", "WAPC1/Hz",
                    "WAPC1/DelSpt", "WAPC1/DelSptInfo",
                    "WRPC1/ExVArSpt1", "WRPC1/ExVArRlSpt1", "WRPC1/ExVArRmpSpt1", "WRPC1/VArSpt", "WRPC1/CtlInVArSpt",
                    "WRPC1/VArCtrRel", "WRPC1/VArMd", "WRPC1/VArSt", "WRPC1/CtlLimVArIRea",
                    "WRPC1/ExUSpt1", "WRPC1/ExURlSpt1", "WRPC1/ExURmpSpt1", "WRPC1/USpt", "WRPC1/CtlInUSpt",
                    "WRPC1/ExPhsAngSpt1", "WRPC1/ExPhsAngRlSpt1", "WRPC1/ExPhsAngRmpSpt1", "WRPC1/PhsAngSpt", "WRPC1/CtlInPhsAngSpt"
                });
            }

            #endregion

            #region WPPD1-Channel

            // Code 0x87 returns WPPD1 device status, temperatures, turbine counts and plant power
            // data.
            responses = await AcquireResponsesAsync(
                idsFcuE2.Select(item => new List<byte> { item })
                    .Select(bytes => CreateRequest(bytes, 0x87, IFACEL)).ToList());

            // The fourth and last pass, again pairing by index.
            for (int i = 0; i < responses.Count; i++)
            {
                // The base WPPD1 list covers system info, CPU load and temperatures, hardware
                // states, turbine counts, plant power and wind data.
                ProcessMeasurement(measurementsFcuE2[i], responses[i], new List<string>
                {
                    "WPPD1/SySInfo", "WPPD1/CpuLod1", "WPPD1/CpuLod2", "WPPD1/CpuLod3", "WPPD1/CpuLod4", "WPPD1/CpuTmp",
                    "WPPD1/PlcTmp", "WPPD1/CtlCabtTmp1", "WPPD1/CtlCabtTmp2", "WPPD1/HardwSt1", "WPPD1/HardwSt2",
                    "WPPD1/HardwSt3", "WPPD1/HardwSt4", "WPPD1/HardwSt5", "WPPD1/HardwSt6",
                    "WPPD1/HardsDS1", "WPPD1/HardsDS2", "WPPD1/HardsDS3", "WPPD1/HardsDS4", "WPPD1/HardsDS5", "WPPD1/HardsDS6",
                    "WPPD1/TurNumTot", "WPPD1/TurNumCom", "WPPD1/TurNumAvl", "WPPD1/TurNumCtlAvl",
                    "WPPD1/W", "WPPD1/WCapCtl", "WPPD1/WCap", "WPPD1/HorWdSpd", "WPPD1/Dir"
                });
                // Only responses longer than 256 bytes get a second ProcessMeasurement call on the
                // same bytes. Shorter responses never receive the two VAr capability names.
                if (responses[i].Length > 256)
                {
                    // The list holds just the VAr import and export capability signals.
                    ProcessMeasurement(measurementsFcuE2[i], responses[i], new List<string>
                    {
                        #region VAr
                        // VAr-Verbrauch
                        "WPPD1/VArCapImpt",
                        // VAr-Erzeugung
                        "WPPD1/VArCapExpt",
                        #endregion
                    });
                }
            }

            #endregion

            // Each Measurement now holds the signals of all four passes for its id.
            return measurementsFcuE2;
        }

        #endregion

        #region FCU-E3

        /// <summary>
        /// Acquire measurements of FCU-E3. many measurements
        /// </summary>
        public async Task<Measurement> AcquireMeasurementsFcuE3RtAsync(byte idFcuE3) =>
            (await AcquireMeasurementsFcuE3RtAsync(new byte[] { idFcuE3 })).First();

        #endregion

    }
}
