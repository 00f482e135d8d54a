/*
 * Holds the configuration's data item catalog and its lookup tables, and builds display labels and
 * data pair keys from them. The indexer turns a data item key into a label through the running
 * application's dataApp. The private AddDatIts helpers fill a dictionary the caller passes in with
 * generated dataItem entries, each keyed by a prefix plus a computed integer and given
 * double.MaxValue and the caller's user level. SetDataPairKeys copies numeric keys from
 * DataPairKeys onto bus items, matched by name.
 */
using MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync;
using MELTELIO.SCADA.Commons;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.Data;

public partial class cfgScada
{
    /// <summary>
    /// Builds a label as the translated category name, a space, then the item's short text. With no
    /// category or no category name, the label is the short text alone. A key missing from DataIts
    /// makes the dictionary indexer throw KeyNotFoundException.
    /// </summary>
    public string this[string key]
    {
        get
        {
            string txt = null;

            // The "as" cast yields null when the current application is not an applicationRemote,
            // so the getter then fails with NullReferenceException.
            dataApp dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;

            dataItem it = DataIts[key];
            if (it.Category != null)
            {
                if (it.Category.Name != null)
                    txt += dataApp.GetTransl(it.Category.Name);
            }
            // The space goes in only when a category prefix was written, so an uncategorised label
            // has no leading blank.
            if (txt != null)
                txt += " ";
            txt += dataApp.GetTxtDataItShort(it);

            return txt;
        }
    }

    /// <summary>
    /// Adds cntChars × cntNumbers entries labelled by letters from charStart. For example,
    /// charStart 'A', cntChars 2, cntNumbers 3, idxStart 100 and prefix "T" give keys T100 to T105
    /// with texts "A 1", "A 2", "A 3", "B 1", "B 2", "B 3". If cntChars or cntNumbers is zero,
    /// nothing is added. Existing keys are overwritten.
    /// </summary>
    private void AddDatItsTemp(Dictionary<string, dataItem> dataIts, string prefixKey, int idxStart, UserLevel userlevel, category category, string name,
        char charStart, int cntChars, int cntNumbers = 1)
    {
        for (int idxChar = 0; idxChar < cntChars; idxChar++)
        {
            for (int idxNo = 0; idxNo < cntNumbers; idxNo++)
            {
                string txt = ((char)(charStart + idxChar)).ToString();
                // With the default cntNumbers of 1 the label is the bare letter, such as "A" or
                // "B".
                if (cntNumbers > 1)
                    txt += " " + (idxNo + 1);

                // Each letter owns a run of cntNumbers consecutive keys, so the keys of all
                // letters are contiguous and do not overlap.
                int key = idxStart + idxChar * cntNumbers + idxNo;
                dataIts[prefixKey + key] = new dataItem(category, name, txt, double.MaxValue, userlevel);
            }
        }
    }

    /// <summary>
    /// Adds numbered entries. Texts are one-based and shifted by offSetFirst, but keys are not.
    /// With cntNoSecond 0, cntNoFirst 3, offSetFirst 4 and idxStart 10, the keys are 10 to 12 and
    /// the texts are "5", "6" and "7".
    /// </summary>
    private void AddDatItsTemp(Dictionary<string, dataItem> dataIts, string prefixKey, int idxStart, UserLevel userlevel, category category, string name,
        int cntNoFirst, int cntNoSecond = 0, int offSetFirst = 0)
    {
        for (int idxFirst = 0; idxFirst < cntNoFirst; idxFirst++)
        {
            // For a two-level series, cntNoFirst 2, cntNoSecond 3 and idxStart 10 give keys 10 to
            // 15 with texts "1.1", "1.2", "1.3", "2.1", "2.2", "2.3".
            if (cntNoSecond > 0)
            {
                for (int idxSecond = 0; idxSecond < cntNoSecond; idxSecond++)
                {
                    int key = idxStart + idxFirst * cntNoSecond + idxSecond;
                    dataIts[prefixKey + key] = new dataItem(category, name, (offSetFirst + idxFirst + 1) + "." + (idxSecond + 1), double.MaxValue, userlevel);
                }
            }
            else
                dataIts[prefixKey + (idxStart + idxFirst)] = new dataItem(category, name, (offSetFirst + idxFirst + 1).ToString(), double.MaxValue, userlevel);
        }
    }

    /// <summary>
    /// Adds eleven consecutive keys per inverter. The inverter number is idxInverterStart plus the
    /// loop index, with no +1, so callers pass the first number itself. With idxStart 200,
    /// idxInverterStart 1 and cntInverter 2, inverter 1 gets keys 200 to 210 and inverter 2 gets
    /// keys 211 to 221.
    /// </summary>
    private void AddDatItsTempInverter(Dictionary<string, dataItem> dataIts, string prefixKey, int idxStart, UserLevel userlevel, category category,
        int idxInverterStart, int cntInverter)
    {
        // The counter carries on across inverters, so each inverter's block follows the previous
        // one without gaps.
        int key = idxStart;

        for (int idxInverter = 0; idxInverter < cntInverter; idxInverter++)
        {
            // The order within a block is Gen. and Grid alternating for L1, L2 and L3, then the
            // single entries, then the Gen. and Grid choke entries. Changing the order shifts
            // every key after it.
            dataIts[prefixKey + key] = new dataItem(category, "Inverter", (idxInverterStart + idxInverter).ToString(), "Gen.", "L1", double.MaxValue, userlevel);
            key++;
            dataIts[prefixKey + key] = new dataItem(category, "Inverter", (idxInverterStart + idxInverter).ToString(), "Grid", "L1", double.MaxValue, userlevel);
            key++;
            dataIts[prefixKey + key] = new dataItem(category, "Inverter", (idxInverterStart + idxInverter).ToString(), "Gen.", "L2", double.MaxValue, userlevel);
            key++;
            dataIts[prefixKey + key] = new dataItem(category, "Inverter", (idxInverterStart + idxInverter).ToString(), "Grid", "L2", double.MaxValue, userlevel);
            key++;
            dataIts[prefixKey + key] = new dataItem(category, "Inverter", (idxInverterStart + idxInverter).ToString(), "Gen.", "L3", double.MaxValue, userlevel);
            key++;
            dataIts[prefixKey + key] = new dataItem(category, "Inverter", (idxInverterStart + idxInverter).ToString(), "Grid", "L3", double.MaxValue, userlevel);
            key++;
            dataIts[prefixKey + key] = new dataItem(category, "Inverter", (idxInverterStart + idxInverter).ToString(), "Overl. chop.", double.MaxValue, userlevel);
            key++;
            dataIts[prefixKey + key] = new dataItem(category, "Inverter", (idxInverterStart + idxInverter).ToString(), "Cabinet", double.MaxValue, userlevel);
            key++;
            dataIts[prefixKey + key] = new dataItem(category, "Inverter", (idxInverterStart + idxInverter).ToString(), "External", double.MaxValue, userlevel);
            key++;
            dataIts[prefixKey + key] = new dataItem(category, "Inverter", (idxInverterStart + idxInverter).ToString(), "Gen.", "Choke", double.MaxValue, userlevel);
            key++;
            dataIts[prefixKey + key] = new dataItem(category, "Inverter", (idxInverterStart + idxInverter).ToString(), "Grid", "Choke", double.MaxValue, userlevel);
            key++;
        }
    }

    /// <summary>
    /// Adds nine keys per converter for every system. System and converter numbers in the texts are
    /// one-based.
    /// </summary>
    private void AddDatItsTempSys(Dictionary<string, dataItem> dataIts, string prefixKey, int idxStart, UserLevel userlevel, category category,
        int cntSystems, int cntConverter)
    {
        for (int idxSys = 0; idxSys < cntSystems; idxSys++)
        {
            for (int idxConv = 0; idxConv < cntConverter; idxConv++)
            {
                // Key stride is 9 per converter and 9 × cntConverter per system. With idxStart 0
                // and cntConverter 2, system 1 converter 1 uses 0 to 8, converter 2 uses 9 to 17,
                // and system 2 converter 1 starts at 18.
                int key = idxStart + idxSys * cntConverter * 9 + 9 * idxConv;

                // Offsets 0 to 5 are the heat sink entries for L1+ through L3-, and offsets 6 to 8
                // are the three single entries, so each converter fills exactly its nine slots.
                dataIts[prefixKey + key] = new dataItem(category, "System", (idxSys + 1).ToString(), "Conv.", (idxConv + 1).ToString(), "Heat sink", "L1+", double.MaxValue, userlevel);
                dataIts[prefixKey + (key + 1)] = new dataItem(category, "System", (idxSys + 1).ToString(), "Conv.", (idxConv + 1).ToString(), "Heat sink", "L1-", double.MaxValue, userlevel);
                dataIts[prefixKey + (key + 2)] = new dataItem(category, "System", (idxSys + 1).ToString(), "Conv.", (idxConv + 1).ToString(), "Heat sink", "L2+", double.MaxValue, userlevel);
                dataIts[prefixKey + (key + 3)] = new dataItem(category, "System", (idxSys + 1).ToString(), "Conv.", (idxConv + 1).ToString(), "Heat sink", "L2-", double.MaxValue, userlevel);
                dataIts[prefixKey + (key + 4)] = new dataItem(category, "System", (idxSys + 1).ToString(), "Conv.", (idxConv + 1).ToString(), "Heat sink", "L3+", double.MaxValue, userlevel);
                dataIts[prefixKey + (key + 5)] = new dataItem(category, "System", (idxSys + 1).ToString(), "Conv.", (idxConv + 1).ToString(), "Heat sink", "L3-", double.MaxValue, userlevel);
                dataIts[prefixKey + (key + 6)] = new dataItem(category, "System", (idxSys + 1).ToString(), "Conv.", (idxConv + 1).ToString(), "Step up chopper", double.MaxValue, userlevel);
                dataIts[prefixKey + (key + 7)] = new dataItem(category, "System", (idxSys + 1).ToString(), "Conv.", (idxConv + 1).ToString(), "Chopper", double.MaxValue, userlevel);
                dataIts[prefixKey + (key + 8)] = new dataItem(category, "System", (idxSys + 1).ToString(), "Conv.", (idxConv + 1).ToString(), "Control cabinet", double.MaxValue, userlevel);
            }
        }
    }

    /// <summary>
    /// Category objects handed to dataItem constructors. Their setters are private, so only
    /// cfgScada assigns them.
    /// </summary>
    public category CatPowerAct { get; private set; }
    public category CatPowerShort { get; private set; }
    public category CatPowerReact { get; private set; }
    public category CatAppPower { get; private set; }
    public category CatEnergyActPower { get; private set; }
    public category CatEnergyReActPower { get; private set; }
    public category CatFreq { get; private set; }
    public category CatPhi { get; private set; }
    public category CatCosPhi { get; private set; }
    public category CatOpHour { get; private set; }
    public category CatTimeSecond { get; private set; }
    public category CatTimeMinute { get; private set; }
    public category CatPosNacelle { get; private set; }
    public category CatWindDir { get; private set; }
    public category CatVoltage { get; private set; }
    public category CatVoltageKilo { get; private set; }
    public category CatCurr { get; private set; }
    public category CatCurr2 { get; private set; }
    public category CatPercentage { get; private set; }
    public category CatAirHumidityRel { get; private set; }
    public category CatBladeHeatingRel { get; private set; }
    public category CatGeneratorFanRel { get; private set; }
    public category CatPressurePascal { get; private set; }
    public category CatGeneratorCoolingRel { get; private set; }
    public category CatDegreeCelsiusAndMinte { get; private set; }
    public category CatWindSp { get; private set; }

    /// <summary>
    /// Catalog that the indexer reads. Keys are the prefix followed by a number, as the AddDatIts
    /// helpers build them.
    /// </summary>
    public Dictionary<string, dataItem> DataIts { get; private set; }
    /// <summary>
    /// Maps a data pair name to its numeric key for SetDataPairKey. It may be null, in which case
    /// no keys are assigned.
    /// </summary>
    public Dictionary<string, uint> DataPairKeys { get; set; }

    public CfgDataLog CfgDataLog { get; set; }

    public Dictionary<ControlType, Dictionary<string, Dictionary<double, string>>> OldParaCfgTxts { get; set; }

    public Dictionary<ControlType, string[]> PlantTypes { get; private set; }

    public Dictionary<string, Dictionary<Interval, string[]>> DefinitionsReport { get; private set; }

    public Dictionary<string, string> InstNames { get; private set; }
    public Dictionary<string, Dictionary<string, Dictionary<Interval, byte[]>>> DlFilesDat { get; private set; }
    public Dictionary<string, Dictionary<string, Dictionary<Interval, byte[]>>> DlFiles { get; private set; }
    public Dictionary<string, Dictionary<byte, dlFileIt>> DlFileIts { get; private set; }
    public Dictionary<string, Dictionary<byte, bool>> DlFileAppend { get; private set; }
    public Dictionary<Interval, System.Tuple<string, Interval>> DescsFileDataLog { get; set; }

    /// <summary>
    /// TimeKeys and TxtsEvt start as empty dictionaries, so unlike the other tables they are not
    /// null before being assigned.
    /// </summary>
    public Dictionary<ControlType, Dictionary<ushort, Dictionary<ushort, byte>>> TimeKeys { get; set; } = new Dictionary<ControlType, Dictionary<ushort, Dictionary<ushort, byte>>>();
    public Dictionary<ControlType, Dictionary<Protocol.evtType, Dictionary<ushort, Dictionary<ushort, string>>>> TxtsEvt { get; set; } = new Dictionary<ControlType, Dictionary<Protocol.evtType, Dictionary<ushort, Dictionary<ushort, string>>>>();

    public Dictionary<ControlType, ParamCfgsVers> ParamCfgsVers { get; set; }

    public MgmtParamCfgValue MgmtParamCfgValue { get; set; }

    public Dictionary<byte, Dictionary<byte, PlantParameterMainGroup>> GroupsParameter { get; set; }
    public Versionable<Dictionary<ushort, ControlLogDescription>> ControlLogDescriptions { get; set; }
    public Versionable<Dictionary<ushort, ControlLogInterface>> ControlLogInterfaces { get; set; }
    public Versionable<Dictionary<ushort, Dictionary<double, ControlLogEnum>>> ControlLogEnums { get; set; }
    public Dictionary<string, string> LegacyMappingSignals { get; set; }

    public CfgCharCurve CfgCharCurve { get; set; }

    /// <summary>
    /// Leaves datPair.Key unchanged when DataPairKeys is null or has no entry for the name. A null
    /// name makes TryGetValue throw ArgumentNullException.
    /// </summary>
    public void SetDataPairKey(Protocol.DatPair datPair)
    {
        if (DataPairKeys != null && DataPairKeys.TryGetValue(datPair.Name, out uint key))
            datPair.Key = key;
    }

    /// <summary>
    /// Each bus item is passed to SetDataPairKey as a DatPair, so items without a matching name
    /// keep their current key. A null list throws on enumeration.
    /// </summary>
    public void SetDataPairKeys(List<Protocol.BusItem> busItems)
    {
        foreach (Protocol.BusItem busItem in busItems)
            SetDataPairKey(busItem);
    }
}
