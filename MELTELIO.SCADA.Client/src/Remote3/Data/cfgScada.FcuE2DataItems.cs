/*
 * Fills the shared DataIts table with chart descriptors for one numbered unit and for the farm as
 * a whole. For the given id, each measured quantity gets three keys made of a prefix, a quantity
 * code and the id. The prefix "m" goes with Average, "p" with Max and "l" with Min, and per-phase
 * or per-pair keys add a suffix after the id. The farm entries at the end use fixed path-style
 * keys that do not contain the id, so every call assigns them again with new dataItem instances.
 * Descriptors are reached only through these exact key strings, so renaming a key here must be
 * matched wherever that key is used.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
#region MELTELIO assemblies
using MELTELIO.SCADA.Commons.Enum;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ChartView;
#endregion MELTELIO assemblies

namespace MELTELIO.SCADA.Client.Remote3.Data
{
//-------------------------------------------------------------------------

    // -------------------------------------------------------------------------
    public partial class cfgScada
    {
        // ---------------------------------------------------------------------
        private void SetFcuE2DatKeys(byte id)
        {
            // voltage

            // line to line
            DataIts["mrfuUv" + id] = new dataItem(CatVoltage, "Line to line", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average,
            };

            // This entry has the same category and label as the averaged one. Only the "p" prefix
            // and the Max aggregate differ, so the three line-to-line totals are told apart by key
            // and aggregate, not by text. With id 3 the keys are "mrfuUv3", "prfuUv3" and
            // "lrfuUv3".
            DataIts["prfuUv" + id] = new dataItem(CatVoltage, "Line to line", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max,
            };

            // The byte id is appended as plain decimal digits with no padding or separator, so id
            // 12 gives "lrfuUv12" and id 255 gives "lrfuUv255".
            DataIts["lrfuUv" + id] = new dataItem(CatVoltage, "Line to line", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min,
            };

            // turbine
            // power
            DataIts["mrfuP" + id] = new dataItem(CatPowerAct, int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average, objColor = Colors.Tomato,
            };

            // Total active power is one of only two groups that set objColor. The three shades of
            // red separate the average, maximum and minimum series of one unit when they are
            // plotted together.
            DataIts["prfuP" + id] = new dataItem(CatPowerAct, int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max, objColor = Colors.Red,
            };

            // The minimum completes the active-power triple, keyed m, p, l in the same order as
            // every other triple in this method.
            DataIts["lrfuP" + id] = new dataItem(CatPowerAct, int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min, objColor = Colors.Crimson,
            };

            // reactive
            DataIts["mrfuQ" + id] = new dataItem(CatPowerReact, int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average, objColor = Colors.Lime,
            };

            // Reactive power totals use greens, which keeps them apart from the red active-power
            // series.
            DataIts["prfuQ" + id] = new dataItem(CatPowerReact, int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max, objColor = Colors.Green,
            };

            // Apart from the total P and Q triples, no entry here sets a colour. Per-phase items
            // set only eAggregate.
            DataIts["lrfuQ" + id] = new dataItem(CatPowerReact, int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min, objColor = Colors.YellowGreen,
            };

            // apparent
            DataIts["mrfuS" + id] = new dataItem(CatAppPower, int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // Apparent power totals use the constructor overload without a label string, as the
            // other totals do, except the line-to-line voltage totals.
            DataIts["prfuS" + id] = new dataItem(CatAppPower, int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // The code "S" in the key selects the apparent-power category, just as "P" and "Q"
            // select active and reactive power.
            DataIts["lrfuS" + id] = new dataItem(CatAppPower, int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // angle
            DataIts["mrfuPh" + id] = new dataItem(CatPhi, int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // Angle keys use the code "Ph". Because "h" is not a digit, "mrfuPh" + id can never
            // equal the active-power key "mrfuP" + id, whatever the id.
            DataIts["prfuPh" + id] = new dataItem(CatPhi, int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // The angle triple keeps the same mapping of m to Average, p to Max and l to Min.
            DataIts["lrfuPh" + id] = new dataItem(CatPhi, int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // frequency
            DataIts["mrfuFr" + id] = new dataItem(CatFreq, int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // Frequency is registered only as a total. No per-phase frequency keys are created
            // further down.
            DataIts["prfuFr" + id] = new dataItem(CatFreq, int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // This closes the totals: six quantity codes (Uv, P, Q, S, Ph, Fr) times three
            // aggregates gives 18 keys per id.
            DataIts["lrfuFr" + id] = new dataItem(CatFreq, int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // per phase

            // voltage

            // line to line
            // u12
            DataIts["mrfuU" + id + "L12"] = new dataItem(CatVoltage, "U12", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // Per-pair voltage keys use "U" without the "v" of the total, then the id, then the
            // pair suffix. With id 3 this gives "prfuU3L12". The label "U12" is the same for all
            // three aggregates.
            DataIts["prfuU" + id + "L12"] = new dataItem(CatVoltage, "U12", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // The id can be one to three digits long, so the id and the suffix have no fixed
            // positions in the key. With id 1 this key is "lrfuU1L12", and with id 100 it is
            // "lrfuU100L12".
            DataIts["lrfuU" + id + "L12"] = new dataItem(CatVoltage, "U12", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // u23
            DataIts["mrfuU" + id + "L23"] = new dataItem(CatVoltage, "U23", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // U23 follows the U12 layout, and only the suffix and the label change.
            DataIts["prfuU" + id + "L23"] = new dataItem(CatVoltage, "U23", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // Each pair adds exactly three keys. Adding a pair means adding a full m/p/l set with
            // a matching suffix and label.
            DataIts["lrfuU" + id + "L23"] = new dataItem(CatVoltage, "U23", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // u31
            DataIts["mrfuU" + id + "L31"] = new dataItem(CatVoltage, "U31", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // U31 completes the three line-to-line pairs: L12, L23 and L31.
            DataIts["prfuU" + id + "L31"] = new dataItem(CatVoltage, "U31", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // All pair entries share CatVoltage with the line-to-line totals, so only the key and
            // the label set them apart.
            DataIts["lrfuU" + id + "L31"] = new dataItem(CatVoltage, "U31", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // phase to neutral
            // u1n
            DataIts["mrfuU" + id + "L1N"] = new dataItem(CatVoltage, "U1N", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // Phase-to-neutral suffixes end in "N". For example, "prfuU3L1N" stays distinct from
            // the pair key "prfuU3L12".
            DataIts["prfuU" + id + "L1N"] = new dataItem(CatVoltage, "U1N", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // Phase-to-neutral and line-to-line entries share one voltage category and differ only
            // by suffix and label.
            DataIts["lrfuU" + id + "L1N"] = new dataItem(CatVoltage, "U1N", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // u2n
            DataIts["mrfuU" + id + "L2N"] = new dataItem(CatVoltage, "U2N", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // U2N repeats the U1N layout with the suffix "L2N".
            DataIts["prfuU" + id + "L2N"] = new dataItem(CatVoltage, "U2N", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // The minimum for U2N uses the "l" prefix like every other minimum here.
            DataIts["lrfuU" + id + "L2N"] = new dataItem(CatVoltage, "U2N", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // u3n
            DataIts["mrfuU" + id + "L3N"] = new dataItem(CatVoltage, "U3N", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // U3N completes the six voltage suffixes, three pairs and three phase-to-neutral
            // values, giving 18 keys per id.
            DataIts["prfuU" + id + "L3N"] = new dataItem(CatVoltage, "U3N", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // This minimum ends the per-phase voltage block.
            DataIts["lrfuU" + id + "L3N"] = new dataItem(CatVoltage, "U3N", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // current per phase
            // l1
            DataIts["mrfuI" + id + "L1"] = new dataItem(CatCurr, "L1", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // Current is registered per phase only. Unlike power, this method creates no total
            // "mrfuI" + id key. With id 3 this entry is "prfuI3L1".
            DataIts["prfuI" + id + "L1"] = new dataItem(CatCurr, "L1", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // The current suffixes are only "L1" to "L3", with no "N" or pair forms.
            DataIts["lrfuI" + id + "L1"] = new dataItem(CatCurr, "L1", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // l2
            DataIts["mrfuI" + id + "L2"] = new dataItem(CatCurr, "L2", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // The L2 current maximum mirrors L1 except for its suffix and label.
            DataIts["prfuI" + id + "L2"] = new dataItem(CatCurr, "L2", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // This is the minimum of the L2 current triple.
            DataIts["lrfuI" + id + "L2"] = new dataItem(CatCurr, "L2", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // l3
            DataIts["mrfuI" + id + "L3"] = new dataItem(CatCurr, "L3", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // L3 is the last current phase. Each phase adds three keys, nine in all for current.
            DataIts["prfuI" + id + "L3"] = new dataItem(CatCurr, "L3", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // This minimum ends the current block.
            DataIts["lrfuI" + id + "L3"] = new dataItem(CatCurr, "L3", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // per phase
            // power
            // l1
            DataIts["mrfuP" + id + "L1"] = new dataItem(CatPowerAct, "L1", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // Per-phase active power reuses the total's code "P". So "mrfuP3" (total) and
            // "mrfuP3L1" (phase) differ only by the trailing suffix.
            DataIts["prfuP" + id + "L1"] = new dataItem(CatPowerAct, "L1", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // Per-phase power items pass the phase name as label and set no colour, unlike the
            // coloured totals.
            DataIts["lrfuP" + id + "L1"] = new dataItem(CatPowerAct, "L1", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // l2
            DataIts["mrfuP" + id + "L2"] = new dataItem(CatPowerAct, "L2", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // The L2 active-power maximum follows the L1 pattern.
            DataIts["prfuP" + id + "L2"] = new dataItem(CatPowerAct, "L2", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // This is the minimum of the L2 active-power triple.
            DataIts["lrfuP" + id + "L2"] = new dataItem(CatPowerAct, "L2", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // l3
            DataIts["mrfuP" + id + "L3"] = new dataItem(CatPowerAct, "L3", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // L3 completes the nine per-phase active-power keys.
            DataIts["prfuP" + id + "L3"] = new dataItem(CatPowerAct, "L3", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // This minimum ends the per-phase active-power block.
            DataIts["lrfuP" + id + "L3"] = new dataItem(CatPowerAct, "L3", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // apparent
            // l1
            DataIts["mrfuS" + id + "L1"] = new dataItem(CatAppPower, "L1", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // Per-phase apparent power appends the phase suffix to "S" + id, for example
            // "prfuS3L1".
            DataIts["prfuS" + id + "L1"] = new dataItem(CatAppPower, "L1", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // The L1 apparent-power minimum shares the category and label with its average and
            // maximum.
            DataIts["lrfuS" + id + "L1"] = new dataItem(CatAppPower, "L1", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // l2
            DataIts["mrfuS" + id + "L2"] = new dataItem(CatAppPower, "L2", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // The L2 apparent-power maximum uses the suffix "L2".
            DataIts["prfuS" + id + "L2"] = new dataItem(CatAppPower, "L2", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // This is the minimum of the L2 apparent-power triple.
            DataIts["lrfuS" + id + "L2"] = new dataItem(CatAppPower, "L2", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // l3
            DataIts["mrfuS" + id + "L3"] = new dataItem(CatAppPower, "L3", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // L3 completes the nine per-phase apparent-power keys.
            DataIts["prfuS" + id + "L3"] = new dataItem(CatAppPower, "L3", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // This minimum ends the per-phase apparent-power block.
            DataIts["lrfuS" + id + "L3"] = new dataItem(CatAppPower, "L3", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // reactive
            // l1
            DataIts["mrfuQ" + id + "L1"] = new dataItem(CatPowerReact, "L1", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // Per-phase reactive power follows the same suffix scheme, for example "prfuQ3L1" with
            // id 3.
            DataIts["prfuQ" + id + "L1"] = new dataItem(CatPowerReact, "L1", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // Per-phase reactive items set no colour, unlike the green reactive totals.
            DataIts["lrfuQ" + id + "L1"] = new dataItem(CatPowerReact, "L1", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // l2
            DataIts["mrfuQ" + id + "L2"] = new dataItem(CatPowerReact, "L2", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // The L2 reactive maximum uses the suffix "L2".
            DataIts["prfuQ" + id + "L2"] = new dataItem(CatPowerReact, "L2", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // This is the minimum of the L2 reactive triple.
            DataIts["lrfuQ" + id + "L2"] = new dataItem(CatPowerReact, "L2", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // l3
            DataIts["mrfuQ" + id + "L3"] = new dataItem(CatPowerReact, "L3", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // L3 completes the nine per-phase reactive keys.
            DataIts["prfuQ" + id + "L3"] = new dataItem(CatPowerReact, "L3", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // This minimum ends the per-phase reactive block.
            DataIts["lrfuQ" + id + "L3"] = new dataItem(CatPowerReact, "L3", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // angle
            // l1
            DataIts["mrfuPh" + id + "L1"] = new dataItem(CatPhi, "L1", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // Per-phase angle keys add the suffix after "Ph" + id, for example "prfuPh3L1".
            DataIts["prfuPh" + id + "L1"] = new dataItem(CatPhi, "L1", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // The L1 angle minimum shares CatPhi with the angle totals.
            DataIts["lrfuPh" + id + "L1"] = new dataItem(CatPhi, "L1", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // l2
            DataIts["mrfuPh" + id + "L2"] = new dataItem(CatPhi, "L2", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // The L2 angle maximum uses the suffix "L2".
            DataIts["prfuPh" + id + "L2"] = new dataItem(CatPhi, "L2", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // This is the minimum of the L2 angle triple.
            DataIts["lrfuPh" + id + "L2"] = new dataItem(CatPhi, "L2", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // l3
            DataIts["mrfuPh" + id + "L3"] = new dataItem(CatPhi, "L3", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Average
            };

            // L3 is the last per-phase angle. Together with the earlier blocks, one call creates
            // 81 id-based keys: 18 totals, 18 voltages and 45 other per-phase entries.
            DataIts["prfuPh" + id + "L3"] = new dataItem(CatPhi, "L3", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Max
            };

            // This is the last id-based key. Everything after it is independent of the id
            // argument.
            DataIts["lrfuPh" + id + "L3"] = new dataItem(CatPhi, "L3", int.MaxValue, UserLevel.Developer)
            {
                eAggregate = dataItem.aggregate.Min
            };

            // farms

            // setpoints farm
            // power
            DataIts["WFARM1/ExPreProc1/ActSptWMinAbs"] = new dataItem(
                CatPowerAct, "P setpoint");

            // Farm keys are fixed path strings shared by all ids. They use the short constructor,
            // without the int.MaxValue and UserLevel arguments passed to the per-unit entries. The
            // ramped P setpoint sits under the same prefix as the unramped one.
            DataIts["WFARM1/ExPreProc1/RmpSptValWMinAbs"] = new dataItem(
                CatPowerAct, "P setpoint ramped");

            // power customer
            DataIts["WAPC1/WCtl1/WSptTur"] = new dataItem(CatPercentage, "P control value");

            // measured power farm
            DataIts["WGRI1/FarmGri1/GriMeasW"] = new dataItem(CatPowerAct);

            // reactive
            DataIts["WFARM1/ExPreProc1/ActSptVArAbs"] = new dataItem(
                CatPowerReact, "Q setpoint");

            // The ramped Q setpoint also shares the prefix of its unramped value. The P and Q
            // control values use CatPercentage rather than a power category.
            DataIts["WFARM1/ExPreProc1/RmpSptValVArAbs"] = new dataItem(
                CatPowerReact, "Q setpoint ramped");

            // power customer
            DataIts["WRPC1/VArCtl1/VArSptTur"] = new dataItem(CatPercentage, "Q control value");

            // measured reactive farm
            DataIts["WGRI1/FarmGri1/GriMeasVAr"] = new dataItem(CatPowerReact);

            // angle

            // setpoint angle farm
            DataIts["WFARM1/ExPreProc1/ActSptPwrAng"] = new dataItem(CatPhi, "Phi setpoint");

            // ramp uv
            DataIts["WRPC1/VArCtl1/RmpSptFdbAng"] = new dataItem(
                CatPhi, "Phi setpoint ramped");

            // setpoint angle per turbine
            DataIts["WRPC1/VArCtl1/AngSptTur"] = new dataItem(CatPhi, "Phi control value");

            // measured angle
            DataIts["WGRI1/FarmGri1/GriMeasPwrAng"] = new dataItem(CatPhi);

            // voltage
            // setpoint uv
            DataIts["WFARM1/ExPreProc1/ActSptVoltsAbs"] = new dataItem(
                CatVoltageKilo, "U setpoint");

            // ramped uv
            DataIts["WFARM1/ExPreProc1/RmpSptValVoltsAbs"] = new dataItem(
                CatVoltageKilo, "U setpoint ramped");

            // measured uv
            DataIts["WGRI1/FarmGri1/GriMeasVolts"] = new dataItem(CatVoltageKilo, "U123");

            // Unlike the other ramped setpoints, the ramped angle setpoint is keyed under the
            // WRPC1/VArCtl1 path. Farm voltages use CatVoltageKilo, while per-unit voltages use
            // CatVoltage.
            DataIts["WFARM1/TurDataRx1/WActNomWdFarm"] = new dataItem(CatPowerAct,
                "P nominal (sum)");

            // The measured farm total shares CatPowerAct with the nominal sum above, so only the
            // label tells them apart.
            DataIts["WFARM1/TurDataRx1/WMeasActFarmTot"] = new dataItem(CatPowerAct, "P total (sum)");

            // Available active power is keyed as a minimum, but its label names the grid
            // connection point.
            DataIts["WFARM1/TurDataRx1/WAvlMinTot"] = new dataItem(CatPowerAct,
                "P available PCC");

            // The reactive nominal sum mirrors the active nominal entry, with CatPowerReact
            // instead of CatPowerAct.
            DataIts["WFARM1/TurDataRx1/VArActNomWdFarm"] = new dataItem(CatPowerReact,
                "Q nominal(sum)");

            // The measured reactive farm total pairs with the active total above.
            DataIts["WFARM1/TurDataRx1/VArMeasActFarmTot"] = new dataItem(CatPowerReact,
                "Q total (sum)");

            // The minimum and maximum available reactive power are two separate keys, not one
            // entry with an aggregate.
            DataIts["WFARM1/TurDataRx1/VArAvlMinGriConnPt"] = new dataItem(CatPowerReact,
                "Q min. available PCC");

            // This is the upper reactive limit at the connection point, paired with the minimum
            // above.
            DataIts["WFARM1/TurDataRx1/VArAvlMaxGriConnPt"] = new dataItem(CatPowerReact,
                "Q max. available PCC");

            // Reserve limits follow the same min/max pairing as the connection-point limits.
            DataIts["WFARM1/TurDataRx1/VArAvlMinRsvGriConnPt"] = new dataItem(CatPowerReact,
                "Q min. available reserve");

            // This is the maximum reactive reserve, the counterpart of the minimum reserve.
            DataIts["WFARM1/TurDataRx1/VArAvlMaxRsvGriConnPt"] = new dataItem(CatPowerReact,
                "Q max. available reserve");

            // The average farm wind speed is the only entry here that uses CatWindSp.
            DataIts["WFARM1/TurDataRx1/WdSpdActFarmAv"] = new dataItem(CatWindSp, "Average windspeed");
        }
    }
}
