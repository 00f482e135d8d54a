/*
 * Builds, for one plant of this type, an ordered list of bus items to read through a single
 * BusComDatNr request, and keeps a parallel list of temp entries that receive the values read
 * back. The constructor wires the request's events, then calls AddBusItTmps once per candidate
 * name in a fixed order chosen by ControlType. AddBusItTmps filters each name by configuration,
 * user level and bus protocol version, adding to BusIts and Temps together so index i in one
 * always matches index i in the other. When a result arrives, BusComDatNrTempsReportResult finds
 * which plant column it belongs to and copies each item's value into that column of the matching
 * temp entry.
 */
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Commons.Enum;
using System.Collections.Generic;
using System.Windows;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// Each instance owns one request object and one Temps list; both are filled only during
    /// construction, so their contents depend on ControlType, the user level and the bus version in
    /// effect at that moment.
    /// </summary>
    public class plTypeWec : plType
    {
        public plTypeWec(plGroup parPlGroup, int iId)
            : base(parPlGroup, iId)
        {
            // Both collections must exist before the switch below runs, because every AddBusItTmps
            // call appends to BusComDatNrTemps.BusIts and to Temps.
            BusComDatNrTemps = new BusComDatNr();
            Temps = new List<temp>();
            BusComDatNrTemps.ReportResult += BusComDatNrTempsReportResult;
            // The grandparent in the plant hierarchy must be a LocationScada, because the cast
            // result is dereferenced directly to reach ComReady.
            BusComDatNrTemps.Ready += (Parent.Parent as LocationScada).ComReady;
            
            // The call order in each case sets the display order, not the numeric suffix order. A
            // ControlType not listed here adds nothing, so both lists stay empty and the result
            // handler has nothing to write.
            switch (ControlType)
            {
                // Entries are interleaved: the sequence starts mr82A0, mr82A1, mr82A2, mr82A166,
                // mr82A3, and other numbers above 165 are slotted between the ranges in the same
                // way.
                case ControlType.CS82:
                    for (int i = 0; i < 3; i++)
                        AddBusItTmps(string.Format("mr82A{0}", i));
                    AddBusItTmps("mr82A166");
                    for (int i = 3; i < 6; i++)
                        AddBusItTmps(string.Format("mr82A{0}", i));
                    for (int i = 170; i < 173; i++)
                        AddBusItTmps(string.Format("mr82A{0}", i));
                    for (int i = 6; i < 19; i++)
                        AddBusItTmps(string.Format("mr82A{0}", i));
                    for (int i = 167; i < 170; i++)
                        AddBusItTmps(string.Format("mr82A{0}", i));
                    AddBusItTmps("mr82A19");
                    AddBusItTmps("mr82A176");
                    AddBusItTmps("mr82A20");
                    AddBusItTmps("mr82A21");
                    AddBusItTmps("mr82A175");
                    for (int i = 22; i < 36; i++)
                        AddBusItTmps(string.Format("mr82A{0}", i));
                    AddBusItTmps("mr82A173");
                    AddBusItTmps("mr82A174");
                    for (int i = 36; i < 40; i++)
                        AddBusItTmps(string.Format("mr82A{0}", i));
                    AddBusItTmps("mr82A177");
                    for (int i = 40; i < 166; i++)
                        AddBusItTmps(string.Format("mr82A{0}", i));
                    break;
                case ControlType.CS31a:
                    for (int i = 0; i < 26; i++)
                        AddBusItTmps(string.Format("mr31A{0}", i));
                    break;
                case ControlType.CS30:
                    for (int i = 0; i < 20; i++)
                        AddBusItTmps(string.Format("mr30A{0}", i));
                    break;
                case ControlType.CS40:
                    for (int i = 0; i < 22; i++)
                        AddBusItTmps(string.Format("mr40A{0}", i));
                    break;
                case ControlType.CS66:
                    for (int i = 0; i < 46; i++)
                        AddBusItTmps(string.Format("mr66A{0}", i));
                    break;
                case ControlType.CS44a:
                    for (int i = 0; i < 33; i++)
                        AddBusItTmps(string.Format("mr44A{0}", i));
                    break;
                // The two ranges cover 0 to 73 and 76 to 299, so mrEP4A74 and mrEP4A75 are never
                // requested.
                case ControlType.EP4_CS01:
                    for (int i = 0; i < 74; i++)
                        AddBusItTmps(string.Format("mrEP4A{0}", i));
                    for (int i = 76; i < 300; i++)
                        AddBusItTmps(string.Format("mrEP4A{0}", i));
                    break;
                // The first two loops cover 0 to 29 and 31 to 62, leaving out mrEP3A30. Numbers
                // from 264 upward are inserted between the lower ranges.
                case ControlType.EP3_CS02:
                    for (int i = 0; i < 30; i++)
                        AddBusItTmps(string.Format("mrEP3A{0}", i));
                    for (int i = 31; i < 63; i++)
                        AddBusItTmps(string.Format("mrEP3A{0}", i));
                    AddBusItTmps("mrEP3A264");
                    for (int i = 63; i < 90; i++)
                        AddBusItTmps(string.Format("mrEP3A{0}", i));
                    AddBusItTmps("mrEP3A267");
                    AddBusItTmps("mrEP3A268");
                    for (int i = 269; i < 282; i++)
                        AddBusItTmps(string.Format("mrEP3A{0}", i));
                    for (int i = 90; i < 107; i++)
                        AddBusItTmps(string.Format("mrEP3A{0}", i));
                    AddBusItTmps("mrEP3A265");
                    for (int i = 107; i < 220; i++)
                        AddBusItTmps(string.Format("mrEP3A{0}", i));
                    AddBusItTmps("mrEP3A266");
                    for (int i = 220; i < 264; i++)
                        AddBusItTmps(string.Format("mrEP3A{0}", i));
                    break;
                case ControlType.CS58a:
                    for (int i = 0; i < 44; i++)
                        AddBusItTmps(string.Format("mr58A{0}", i));
                    break;
                case ControlType.CS70a:
                    for (int i = 0; i < 50; i++)
                        AddBusItTmps(string.Format("mr70A{0}", i));
                    break;
                // The names for this type use the mr112A prefix rather than one built from 126.
                // Many short ranges from 251 upward are interleaved with the 0 to 250 block, so
                // list position and suffix number differ widely.
                case ControlType.CS126:
                    for (int i = 0; i < 7; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 381; i < 383; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 7; i < 9; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 383; i < 385; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 9; i < 11; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 385; i < 387; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 287; i < 293; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 11; i < 32; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 293; i < 297; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 32; i < 49; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    AddBusItTmps("mr112A302");
                    for (int i = 49; i < 51; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    AddBusItTmps("mr112A387");
                    for (int i = 51; i < 64; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 297; i < 300; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 303; i < 307; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 388; i < 392; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 300; i < 302; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 379; i < 381; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 64; i < 71; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    AddBusItTmps("mr112A392");
                    for (int i = 71; i < 116; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 251; i < 260; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 307; i < 325; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 116; i < 161; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 260; i < 269; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 325; i < 343; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 161; i < 206; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 269; i < 278; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 343; i < 361; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 206; i < 251; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 278; i < 287; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    for (int i = 361; i < 379; i++)
                        AddBusItTmps(string.Format("mr112A{0}", i));
                    break;
                case ControlType.CS44b:
                    for (int i = 0; i < 37; i++)
                        AddBusItTmps(string.Format("mr44bA{0}", i));
                    break;
                case ControlType.CS58b:
                    for (int i = 0; i < 52; i++)
                        AddBusItTmps(string.Format("mr58bA{0}", i));
                    break;
                // The ranges run 0 to 49, 53 to 60, 50 to 51 and 61 to 70, so the 53 to 60 block
                // appears before 50 and 51 in the list.
                case ControlType.CS70b:
                    for (int i = 0; i < 50; i++)
                        AddBusItTmps(string.Format("mr70bA{0}", i));
                    for (int i = 53; i < 61; i++)
                        AddBusItTmps(string.Format("mr70bA{0}", i));
                    for (int i = 50; i < 52; i++)
                        AddBusItTmps(string.Format("mr70bA{0}", i));
                    for (int i = 61; i < 71; i++)
                        AddBusItTmps(string.Format("mr70bA{0}", i));
                    break;
                // Numbers from 65 upward are placed between the lower ranges; for example mr48A65
                // to mr48A67 come right after mr48A5.
                case ControlType.CS48:
                    for (int i = 0; i < 6; i++)
                        AddBusItTmps(string.Format("mr48A{0}", i));
                    for (int i = 65; i < 68; i++)
                        AddBusItTmps(string.Format("mr48A{0}", i));
                    for (int i = 6; i < 19; i++)
                        AddBusItTmps(string.Format("mr48A{0}", i));
                    for (int i = 81; i < 83; i++)
                        AddBusItTmps(string.Format("mr48A{0}", i));
                    AddBusItTmps("mr48A19");
                    AddBusItTmps("mr48A79");
                    for (int i = 20; i < 34; i++)
                        AddBusItTmps(string.Format("mr48A{0}", i));
                    for (int i = 68; i < 70; i++)
                        AddBusItTmps(string.Format("mr48A{0}", i));
                    for (int i = 34; i < 38; i++)
                        AddBusItTmps(string.Format("mr48A{0}", i));
                    AddBusItTmps("mr48A80");
                    for (int i = 38; i < 65; i++)
                        AddBusItTmps(string.Format("mr48A{0}", i));
                    for (int i = 70; i < 79; i++)
                        AddBusItTmps(string.Format("mr48A{0}", i));
                    break;
                // Single names from 193 upward are placed between the lower numbers, starting
                // mr101A0 to mr101A4, then mr101A195, mr101A5, mr101A196, mr101A6, mr101A197.
                case ControlType.CS101:
                    for (int i = 0; i < 5; i++)
                        AddBusItTmps(string.Format("mr101A{0}", i));
                    AddBusItTmps("mr101A195");
                    AddBusItTmps("mr101A5");
                    AddBusItTmps("mr101A196");
                    AddBusItTmps("mr101A6");
                    AddBusItTmps("mr101A197");
                    for (int i = 7; i < 36; i++)
                        AddBusItTmps(string.Format("mr101A{0}", i));
                    for (int i = 198; i < 200; i++)
                        AddBusItTmps(string.Format("mr101A{0}", i));
                    AddBusItTmps("mr101A36");
                    for (int i = 200; i < 203; i++)
                        AddBusItTmps(string.Format("mr101A{0}", i));
                    AddBusItTmps("mr101A37");
                    for (int i = 203; i < 205; i++)
                        AddBusItTmps(string.Format("mr101A{0}", i));
                    for (int i = 38; i < 42; i++)
                        AddBusItTmps(string.Format("mr101A{0}", i));
                    AddBusItTmps("mr101A193");
                    for (int i = 42; i < 63; i++)
                        AddBusItTmps(string.Format("mr101A{0}", i));
                    for (int i = 205; i < 217; i++)
                        AddBusItTmps(string.Format("mr101A{0}", i));
                    for (int i = 63; i < 67; i++)
                        AddBusItTmps(string.Format("mr101A{0}", i));
                    AddBusItTmps("mr101A194");
                    for (int i = 67; i < 193; i++)
                        AddBusItTmps(string.Format("mr101A{0}", i));
                    for (int i = 217; i < 226; i++)
                        AddBusItTmps(string.Format("mr101A{0}", i));
                    break;
                case ControlType.EP5_CS03:
                    for (int i = 0; i < 140; i++)
                        AddBusItTmps(string.Format("mrEP5A{0}", i));
                    break;
				case ControlType.LP2_CS01:
                    for (int i = 0; i < 95; i++)
                        AddBusItTmps(string.Format("mrLP2A{0}", i));
                    break;
                // This loop uses <= instead of <, so it adds 74 names, mrPICSA0 to mrPICSA73.
                case ControlType.PICS:
                    for (int i = 0; i <= 73; i++)
                        AddBusItTmps(string.Format("mrPICSA{0}", i));
                    break;
            }
        }

        /// <summary>
        /// The single request that carries every selected bus item for this plant. Its BusIts order
        /// is the order in which AddBusItTmps accepted names.
        /// </summary>
        public BusComDatNr BusComDatNrTemps  { get; }

        /// <summary>
        /// Parallel to BusComDatNrTemps.BusIts: Temps[i] holds the label and the per-plant values
        /// for BusIts[i]. Adding to or removing from only one of the two lists breaks the index
        /// pairing the result handler depends on.
        /// </summary>
        public List<temp> Temps { get; }

        /// <summary>
        /// Runs on every ReportResult from the request and writes values only for a successful
        /// result. Nothing is returned; results are stored into the existing temp entries.
        /// </summary>
        private void BusComDatNrTempsReportResult(Com sender)
        {
            BusComDatNr myCom=sender as BusComDatNr;
            // A result is used only when no process error code is set and IdxBusIt is 0; any other
            // result is ignored without a message.
            if ((myCom.ProcessErrCode.HasValue == false) && (myCom.IdxBusIt == 0))
            {
                // The plant index is the position of the first entry in PlantIds equal to
                // CfmPlantId. For example, if PlantIds is 7, 9, 12 and CfmPlantId is 9, idxPlant
                // becomes 1.
                int? idxPlant = null;
                for (int i = 0; i < myCom.PlantIds.Count; i++)
                    if (myCom.PlantIds[i] == myCom.CfmPlantId)
                    {
                        idxPlant = i;
                        break;
                    }
                // When CfmPlantId is not found, nothing is written. Otherwise every TempPlants
                // list must have an entry at idxPlant, and Temps needs at least as many entries as
                // BusIts, which holds while the two are filled only in pairs.
                if (idxPlant.HasValue == true)
                    for(int i=0;i<myCom.BusIts.Count;i++)
                        Temps[i].TempPlants[idxPlant.Value].Value= myCom.BusIts[i].dValue;
            }
        }

        /// <summary>
        /// Adds one named item only if all three checks pass; a rejected name adds nothing to
        /// either list, so the BusIts and Temps counts always stay equal.
        /// </summary>
        private void AddBusItTmps(string name)
        {
            // Assumes the running WPF application is an applicationRemote whose DataApp.CfgScada
            // holds the data item table.
            applicationRemote myApplication=Application.Current as applicationRemote;
            dataItem myDataItem=null;
            // Names missing from DataIts are skipped without an error, which is why the fixed name
            // lists above can include numbers a configuration does not define.
            if (myApplication.DataApp.CfgScada.DataIts.TryGetValue(name, out myDataItem) == true)
            {
                // An item with no eMinUserLevel is always skipped. Otherwise it is kept only when
                // Location.UserLevel is less than or equal to that value: with eMinUserLevel 3,
                // user level 2 or 3 passes and user level 4 does not.
                if ((myDataItem.eMinUserLevel.HasValue == true) && (Location.UserLevel <= myDataItem.eMinUserLevel.Value))
                {
                    // A null VersionBusMin means no version limit. Otherwise the session's
                    // VersionBusCom must be at least VersionBusMin, and the session controller
                    // must be a CommunicationProtocol for its VersionBusCom to be read.
                    if ((myDataItem.VersionBusMin == null) || (myDataItem.VersionBusMin <= (Location.SessionCtrl as RemoteCom.Service.CommunicationProtocol).VersionBusCom))
                    {
                        // The new BusItem goes through SetDataPairKey before it is queued, and the
                        // temp entry, labelled with the item's short text from GetTxtDataItShort,
                        // is added right after it, so both land at the same index.
                        BusItem myBusIt=new BusItem(name);
                        myApplication.DataApp.CfgScada.SetDataPairKey(myBusIt);
                        BusComDatNrTemps.BusIts.Add(myBusIt);
                        Temps.Add(new temp(myApplication.DataApp.GetTxtDataItShort(myDataItem)));
                    }
                }
            }
        }       
    }
}
