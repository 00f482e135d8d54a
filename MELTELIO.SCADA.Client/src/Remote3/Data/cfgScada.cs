/*
 * Sets up one partial part of a configuration object: the constructor fills its unit categories,
 * data item table and data logger file tables, and two static tables hold per-control-type facts.
 * The categories must be built first, because the temperature loop passes CatDegreeCelsiusAndMinte
 * into every item it adds to DataIts. The file tables link to each other through a group string
 * ("DATLOG", "PLANTPAR", "TRIGLOG") and a byte file number, which DlFileIts resolves to a label
 * and user level. The static tables are initialised once for the type, not on each constructor
 * call.
 */
using System.Collections.Generic;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public partial class cfgScada
    {
        /// <summary>
        /// The definitions the code names: a category per quantity, the temperature points the
        /// WEC plant types poll and the FCU E2 values of the chart selection (ids 1 and 2), the
        /// data logger instance WECSTD with its files, the current parameter file of PLANTPAR
        /// and the trigger log file 165. Tables of which the code names no entry start empty.
        /// </summary>
        public cfgScada()
        {
            CatPowerAct = new category("Active power", "0.0", "kW");
            // This is the only category built with the four-argument overload; it has the same
            // name, format and unit as CatPowerAct plus the extra "P".
            CatPowerShort = new category("Active power", "P", "0.0", "kW");
            CatPowerReact = new category("Reactive power", "0.0", "kvar");
            CatAppPower = new category("Apparent power", "0.0", "kVA");
            CatEnergyActPower = new category("Active energy", "0", "kWh");
            CatEnergyReActPower = new category("Reactive energy", "0", "kvarh");
            CatFreq = new category("Frequency", "0.00", "Hz");
            CatPhi = new category("Phi", "0.0", "°");
            // This uses the two-argument overload, so it is the only category here with no unit.
            CatCosPhi = new category("Cos phi", "0.000");
            CatOpHour = new category("Operating hours", "0", "h");
            CatTimeSecond = new category("Time", "0", "s");
            // CatTimeSecond and CatTimeMinute share the name "Time" and differ only in unit, so
            // telling them apart needs the unit.
            CatTimeMinute = new category("Time", "0", "min");
            CatPosNacelle = new category("Nacelle position", "0", "°");
            CatWindDir = new category("Wind direction", "0", "°");
            CatVoltage = new category("Voltage", "0.0", "V");
            CatVoltageKilo = new category("Voltage", "0.00", "kV");
            CatCurr = new category("Current", "0.0", "A");
            // This is the same as CatCurr except that its format string is "0.00" instead of
            // "0.0".
            CatCurr2 = new category("Current", "0.00", "A");
            CatPercentage = new category("Percentage", "0.0", "%");
            CatAirHumidityRel = new category("Relative air humidity", "0.0", "%");
            CatBladeHeatingRel = new category("Blade heating", "0.0", "%");
            CatGeneratorFanRel = new category("Generator fan", "0.0", "%");
            CatPressurePascal = new category("Pressure", "0", "Pa");
            CatGeneratorCoolingRel = new category("Generator cooling", "0.0", "%");
            CatDegreeCelsiusAndMinte = new category("Temperature", "0.0", "°C");
            CatWindSp = new category("Wind speed", "0.0", "m/s");

            // The temperature points of plTypeWec, per prefix from 0 to its highest index there.
            DataIts = new Dictionary<string, dataItem>();
            // Every prefix gets the same start index 0, user level Service2, category and "Sensor"
            // text; only the count differs, e.g. "mr30A" passes 20 and "mr112A" passes 393.
            foreach (var (prefix, cnt) in new[] { ("mr82A", 178), ("mr31A", 26), ("mr30A", 20), ("mr40A", 22), ("mr66A", 46), ("mr44A", 33), ("mrEP4A", 300),
                ("mrEP3A", 282), ("mr58A", 44), ("mr70A", 50), ("mr112A", 393), ("mr44bA", 37), ("mr58bA", 52), ("mr70bA", 71), ("mr48A", 83), ("mr101A", 226),
                ("mrEP5A", 140), ("mrLP2A", 95), ("mrPICSA", 74) })
                AddDatItsTemp(DataIts, prefix, 0, UserLevel.Service2, CatDegreeCelsiusAndMinte, "Sensor", cnt);
            // Both FCU E2 calls run only after DataIts exists, so anything they touch in it is
            // already built.
            SetFcuE2DatKeys(1);
            SetFcuE2DatKeys(2);

            PlantTypes = new Dictionary<ControlType, string[]>();
            DefinitionsReport = new Dictionary<string, Dictionary<Interval, string[]>>();
            // "WECSTD" is the same instance key that DlFilesDat and DlFiles use under the "DATLOG"
            // group.
            InstNames = new Dictionary<string, string> { { "WECSTD", "WEC standard data" } };

            // Data logger files per interval; the current data of an instance (Undef) lists one
            // file per interval, indexed by the interval's value (Day, Week, Month, Year).
            DlFilesDat = new Dictionary<string, Dictionary<string, Dictionary<Interval, byte[]>>>
            {
                { "DATLOG", new Dictionary<string, Dictionary<Interval, byte[]>> { { "WECSTD", new Dictionary<Interval, byte[]>
                {
                    { Interval.Minutes10, new byte[] { 1 } }, { Interval.Day, new byte[] { 2 } }, { Interval.Week, new byte[] { 3 } },
                    { Interval.Month, new byte[] { 4 } }, { Interval.Year, new byte[] { 5 } }
                } } } }
            };
            // The 10-minute file 1 is not in the WECSTD Undef list. The TRIGLOG file is filed
            // under Month, not Undef. PLANTPAR and TRIGLOG use the same string for group and
            // instance. Example: byte 2 in the DATLOG list resolves through DlFileIts["DATLOG"][2]
            // to "Daily values", matching the Day entry of DlFilesDat.
            DlFiles = new Dictionary<string, Dictionary<string, Dictionary<Interval, byte[]>>>
            {
                { "DATLOG", new Dictionary<string, Dictionary<Interval, byte[]>> { { "WECSTD", new Dictionary<Interval, byte[]> { { Interval.Undef, new byte[] { 2, 3, 4, 5 } } } } } },
                { "PLANTPAR", new Dictionary<string, Dictionary<Interval, byte[]>> { { "PLANTPAR", new Dictionary<Interval, byte[]> { { Interval.Undef, new byte[] { 1 } } } } } },
                { "TRIGLOG", new Dictionary<string, Dictionary<Interval, byte[]>> { { "TRIGLOG", new Dictionary<Interval, byte[]> { { Interval.Month, new byte[] { 165 } } } } } }
            };
            // Every file number listed in DlFiles and DlFilesDat has an entry here under the same
            // group. The parameter file needs only Customer1; the others need Customer3.
            DlFileIts = new Dictionary<string, Dictionary<byte, dlFileIt>>
            {
                { "DATLOG", new Dictionary<byte, dlFileIt>
                {
                    { 1, new dlFileIt("10-minute values", UserLevel.Customer3) }, { 2, new dlFileIt("Daily values", UserLevel.Customer3) },
                    { 3, new dlFileIt("Weekly values", UserLevel.Customer3) }, { 4, new dlFileIt("Monthly values", UserLevel.Customer3) },
                    { 5, new dlFileIt("Yearly values", UserLevel.Customer3) }
                } },
                { "PLANTPAR", new Dictionary<byte, dlFileIt> { { 1, new dlFileIt("Parameters", UserLevel.Customer1) } } },
                { "TRIGLOG", new Dictionary<byte, dlFileIt> { { 165, new dlFileIt("Trigger log", UserLevel.Customer3) } } }
            };
            // Keyed like DlFileIts, by group and file number, but this table starts empty.
            DlFileAppend = new Dictionary<string, Dictionary<byte, bool>>();
        }

        /// <summary>
        /// Each of these eight control types also has an entry in WecSpeedRotorRotationMax. Because
        /// the field is public and static, a change to it is seen by all instances.
        /// </summary>
        public static HashSet<ControlType> CanConsumePower = new HashSet<ControlType>
        {
            ControlType.CS82,
            ControlType.EP4_CS01,
            ControlType.EP3_CS02,
            ControlType.CS126,
            ControlType.CS48,
            ControlType.CS101,
            ControlType.EP5_CS03,
            ControlType.LP2_CS01
        };

        /// <summary>
        /// There are 20 entries, ranging from 15 (CS126) to 70 (CS31a). Reading a control type that
        /// is not listed through the indexer throws KeyNotFoundException, so TryGetValue is needed
        /// for unknown types.
        /// </summary>
        public static Dictionary<ControlType, double> WecSpeedRotorRotationMax = new Dictionary<ControlType, double>
        {
            { ControlType.CS82, 25 },
            { ControlType.EP4_CS01, 20 },
            { ControlType.CS31a, 70 },
            { ControlType.EP3_CS02, 20 },
            { ControlType.CS30, 60 },
            { ControlType.PICS, 20 },
            { ControlType.CS32, 50 },
            { ControlType.CS40, 60 },
            { ControlType.CS66, 30 },
            { ControlType.CS44a, 60 },
            { ControlType.CS58a, 35 },
            { ControlType.CS70a, 30 },
            { ControlType.CS126, 15 },
            { ControlType.CS44b, 60 },
            { ControlType.CS58b, 35 },
            { ControlType.CS70b, 30 },
            { ControlType.CS48, 40 },
            { ControlType.LP2_CS01, 20 },
            { ControlType.CS101, 20 },
            { ControlType.EP5_CS03, 20 },
        };
    }
}
