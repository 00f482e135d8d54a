/*
 * Serves as the view-model node for one control type below a plant group, with Parent.Parent taken
 * as the LocationScada whose session runs every remote request. The constructor wires several
 * request chains: current aggregations through ReadItemsAggregationsCurrent, monthly state event
 * statistics, device software versions, plant configuration (actual, then descriptions, then
 * online config per plant) and online plant parameters. Reply handlers gather per-plant results in
 * dictionaries keyed by event or parameter key, with one slot per plant index. Ready handlers
 * publish those rows to the command collections and empty the dictionaries. Selecting the node
 * starts the reads that the application options enable, and choosing a report process rebuilds the
 * interval list, whose selection triggers the aggregation read.
 */
namespace MELTELIO.SCADA.Client.Remote3 {
    using System;
    using System.Collections.Generic;
    using MELTELIO.SCADA.Client.Protocol;
    using MELTELIO.SCADA.Commons.Enum;
    using MELTELIO.SCADA.RemoteCom.Service;
    using System.Linq;
    using MELTELIO.SCADA.Client.Remote3.ViewModel;
    using MELTELIO.SCADA.RemoteCom.Dto;
    using MELTELIO.SCADA.Client.Remote3.Data;
    using System.Windows;
    using System.Windows.Controls;
    using MELTELIO.SCADA.Util;
    using Telerik.Windows.Controls;
    using System.Threading.Tasks;
    using System.Runtime.CompilerServices;
    using MELTELIO.SCADA.Client.Remote3.Ui;

    public class plType : plCollection {
        #region Members

        /// <summary>
        /// Report process for current aggregations; set only through ProcessReportCurrSel, whose
        /// setter rebuilds the interval list.
        /// </summary>
        private Process processReportCurrSel;

        /// <summary>
        /// Signal ids sent with the aggregation request, in the order of the report's data pair
        /// names; the request lambda reads this field when it runs, so ConfigureReadAggregationsAvg
        /// must fill it first.
        /// </summary>
        private uint[] idsSignalsCurrent;
        /// <summary>
        /// Report configuration for the selected process and interval, handed to ToViewModel when
        /// aggregation results are mapped.
        /// </summary>
        private cfgReport cfgReportCurr;

        /// <summary>
        /// Starts the configuration chain: its Ready handler queues objPlantCfgDesc.
        /// </summary>
        private readonly PlantCfgActual plantCfgActual;

        /// <summary>
        /// For each parameter key, one slot per plant of the request, filled from PlantParaOlTemp
        /// replies and emptied after each run is published.
        /// </summary>
        public Dictionary<ushort, List<param>> valuesPlParam;

        #endregion

        #region Constructors

        /// <summary>
        /// Order matters: IntervalsReportCurr and ReadItemsAggregationsCurrent are created before
        /// ProcessReportCurrSel is set at the end, because that setter fills the interval list and
        /// attempts an aggregation read.
        /// </summary>
        public plType(plGroup parPlGroup, int id) : base(parPlGroup, id) {
            IntervalsReportCurr = [];
            // The lambda is evaluated on each read, so plant ids, interval, signal ids and process
            // are taken as they stand then; it reads IntervalReportCurrSel.Value, which
            // ReadAggregationsCurrentAsync checks for null first.
            ReadItemsAggregationsCurrent = new(((LocationScada)Parent.Parent).SessionCtrl, () => {
                return ((LocationScada)Parent.Parent).SessionCtrl.AcquireAggregationsCurrentAsync(Plants.Select(item => (byte)item.iId), LegacyMapping.Intervals[IntervalReportCurrSel.Value], idsSignalsCurrent, ProcessReportCurrSel.InstanceName);
            }, item => ToViewModel(item, CfgReportCurr), "Aggregations current");

            // Must exist before the first state statistics reply arrives.
            objEvtStatsMain = [];

            // Statistics requests ask for monthly status counts, dated at construction time.
            ComCmdPlantStateCal = new ComCommand(((LocationScada)Parent.Parent).SessionCtrl, new PlantStateCal());
            ((PlantStateCal)ComCmdPlantStateCal.Com).ReqEvtStats.Type = ReqEvtStats.type.StatusMonth;
            ((PlantStateCal)ComCmdPlantStateCal.Com).ReqEvtStats.DateTime = DateTime.Now;

            PlantVersActual = new PlantVersActual();
            // Both Ready handlers show errors first; a finished version request then reloads the
            // device software grid.
            PlantVersActual.Ready += ShowErrorReady;
            PlantVersActual.Ready += PlantVersActualReady;
            // Enabled only while no version request is running.
            CmdProgVersUpdate = new RelayCommand(param => ProgVersUpdate(), param => PlantVersActual.StateCom == Com.State.bReady);
            DeviceSoftwareItems = [];

            plantCfgActual = new PlantCfgActual();
            plantCfgActual.Ready += ShowErrorReady;
            plantCfgActual.Ready += PlantCfgActualReady;
            CmdPlantCfgUpdate = new RelayCommand(param => PlantCfgUpdate(), param => plantCfgActual.StateCom == Com.State.bReady);
            // Both configuration requests are keyed by the control type id cast to a byte.
            objPlantCfgDesc = new PlantCfgDesc((byte)iId);
            PlantCfgActOnl = new PlantCfgActOnl((byte)iId);

            ComCmdPlantParaOlTemp = new ComCommand(((LocationScada)Parent.Parent).SessionCtrl, new PlantParaOlTemp());
            ComCmdPlantParaOlTemp.Com.ReportResult += PlantParaOlTempReportResult;
            ComCmdPlantParaOlTemp.Com.Ready += PlantParaOlTempReady;

            valuesPlParam = [];
            ComCmdPlantStateCal.Com.ReportResult += PlantStateCalReportResult;
            ComCmdPlantStateCal.Com.Ready += PlantStateCalReady;
            objPlantCfgDesc.Ready += PlantCfgDescReady;
            PlantCfgActOnl.ReportResult += PlantCfgActOnlReportResult;

            // Selects the first collectable report process if any exists; with none, the interval
            // list stays empty and no aggregation read can start.
            if (ReportProcessesCol.Count > 0) { ProcessReportCurrSel = ReportProcessesCol[0]; }

        }

        #endregion

        #region Properties

        public override bool IsSelected {
            get {
                return isSelected;
            }
            set {
                isSelected = value;
                OnPropertyChanged(nameof(IsSelected));

                dataApp dataApp = ((applicationRemote)Application.Current).DataApp;

                // The predicate is checked when the read starts, so it proceeds only with the
                // aggregation option on and the node selected; the task is not awaited.
                _ = ReadAggregationsCurrentAsync(() => dataApp.IsSelectedAggregationsCurrent && isSelected);

                if (isSelected) {
                    if (dataApp.IsSelectedDeviceSoftwareChangesLatest) {
                        ReadDeviceSoftwareChangesLatestAsync();
                    }

                    dataApp.RemoteDisplay.Continue((LocationScada)Parent.Parent);
                }

                // Deselecting also marks the parameter request as not runnable; the refresh runs
                // only when its command allows it.
                if (dataApp.IsSelectedParamsPlMultiple) {
                    ComCmdPlantParaOlTemp.Com.IsRunnable = isSelected;
                    if (ComCmdPlantParaOlTemp.RelayCmdRefresh.CanExecute(null)) { ComCmdPlantParaOlTemp.RelayCmdRefresh.Execute(null); }
                }
            }
        }

        #region state

        /// <summary>
        /// Handles one plant's reply: for each event key, sums flag-true and flag-false counts over
        /// its stats and adds the sum to that plant's slot. Example: stats (3, 1) and (2, 0) give
        /// 6; a null slot becomes 6, a slot holding 4 becomes 10. Error replies add nothing.
        /// </summary>
        private void PlantStateCalReportResult(Com sender) {
            if (sender.ProcessErrCode is null) {
                foreach (var key in ((PlantStateCal)sender).EvtStats.Keys) {
                    int cnt = 0;
                    foreach (EvtStat item in ((PlantStateCal)sender).EvtStats[key].Values) {
                        cnt += item.lIsFlagTrueCnt + item.lIsFlagFalseCnt;
                    }

                    List<int?> lstCntEvtMainPlant = null;

                    if (objEvtStatsMain.ContainsKey(key)) {
                        lstCntEvtMainPlant = objEvtStatsMain[key];
                    }
                    else {
                        // A key seen for the first time gets one null per current plant, so plants
                        // without a reply for it stay null rather than 0.
                        lstCntEvtMainPlant = [];
                        for (int i = 0; i < Plants.Count; i++) {
                            lstCntEvtMainPlant.Add(null);
                        }
                        objEvtStatsMain[key] = lstCntEvtMainPlant;
                    }
                    // CfmPlantIdx must lie below the plant count the list was created with.
                    lstCntEvtMainPlant[sender.CfmPlantIdx] = lstCntEvtMainPlant[sender.CfmPlantIdx] != null ? lstCntEvtMainPlant[sender.CfmPlantIdx] + cnt : cnt;
                }
            }
        }

        /// <summary>
        /// After all replies, appends one evtStatMain row per key with counts in plant-index order,
        /// then empties the accumulator so the next request starts from nothing.
        /// </summary>
        private void PlantStateCalReady(Com sender) {
            foreach (var kvp in objEvtStatsMain) {
                evtStatMain evtStatMain = new(kvp.Key);

                foreach (var cnt in kvp.Value) {
                    evtStatMain.CntEvtMainPlants.Add(cnt);
                }

                ComCmdPlantStateCal.Collection.Add(evtStatMain);
            }

            objEvtStatsMain.Clear();
            // Announces the change once, after all rows are added.
            ComCmdPlantStateCal.Collection.OnCollectionChangedExpl();
        }

        #endregion state
        #region program version

        private void PlantVersActualReady(Com sender) {
            ReadDeviceSoftwareChangesLatestAsync();
        }

        /// <summary>
        /// Fills a grid whose rows are the software descriptions of this control type and whose
        /// columns are the latest change per device. Being async void, callers cannot await it.
        /// </summary>
        public async void ReadDeviceSoftwareChangesLatestAsync() {
            if (Location.IsAccessDeviceSoftwareChangesLatest) {
                // Columns and rows are emptied and announced first, so the view shows no old data
                // during the remote calls.
                DescColumnsDeviceSoftware = null;
                OnPropertyChanged(nameof(DescColumnsDeviceSoftware));

                DeviceSoftwareItems.Clear();
                DeviceSoftwareItems.OnCollectionChangedExpl();

                // Deferred query over the plant list snapshot taken here.
                IEnumerable<byte> idsDevice = Plants.Select(item => (byte)item.iId);

                await Location.SessionCtrl.RunActionAsync(async () => {
                    IEnumerable<DeviceSoftwareDescription> deviceSoftwareDescriptions = await Location.SessionCtrl.AcquireDeviceSoftwareDescriptionsAsync(ControlType);
                    DeviceSoftwareItems.AddRange(deviceSoftwareDescriptions.Select(item => new DeviceSoftwareItem(item, idsDevice)));

                    List<DeviceSoftwareChange> deviceSoftwareChanges = (await Location.SessionCtrl.AcquireDeviceSoftwareChangesLatestAsync(idsDevice, ControlType)).ToList();
                    // Each header joins the device id and the change date in short date format.
                    DescColumnsDeviceSoftware = deviceSoftwareChanges.Select(item => new DescColumn(string.Format("{0} / {1:d}", item.IdDevice, item.DateTime)));

                    // Cell (row x, column i) takes entry x of change i, or null when that change
                    // lists fewer entries. Example: 3 rows and a change with 2 entries leave row 2
                    // null in that column.
                    for (int i = 0; i < deviceSoftwareChanges.Count; i++) {
                        for (int x = 0; x < DeviceSoftwareItems.Count; x++) {
                            DeviceSoftwareItems[x].DeviceSoftware[i] = deviceSoftwareChanges[i].DeviceSoftware.Count > x ? deviceSoftwareChanges[i].DeviceSoftware[x] : null;
                        }
                    }
                }, true);

                // Announced again once the action has finished, so the view picks up the filled
                // grid.
                OnPropertyChanged(nameof(DescColumnsDeviceSoftware));
                DeviceSoftwareItems.OnCollectionChangedExpl();
            }
        }

        #endregion program version
        #region plant configuration

        /// <summary>
        /// Queues the description request only when it may run and is not already in progress.
        /// </summary>
        private void PlantCfgActualReady(Com sender) {
            if (objPlantCfgDesc.IsRunnable && objPlantCfgDesc.StateCom == Com.State.bReady) {
                Location.SessionCtrl.EnqueueComInstance(objPlantCfgDesc);
            }
        }

        private void PlantCfgDescReady(Com sender) {
            // Resetting to null and announcing it makes the view drop old names even when the
            // request failed.
            CfgNames = null;
            OnPropertyChanged(nameof(CfgNames));
            if (objPlantCfgDesc.ProcessErrCode is null) {
                CfgNames = objPlantCfgDesc.CfgNames;
                OnPropertyChanged(nameof(CfgNames));
            }
            // The online config request is queued whether or not the descriptions arrived.
            Location.SessionCtrl.EnqueueComInstance(PlantCfgActOnl);
        }

        /// <summary>
        /// Builds a new Config per plant from the reply; on error the plant's Config becomes null.
        /// Plants missing from DictPlants are ignored.
        /// </summary>
        private void PlantCfgActOnlReportResult(Com sender) {
            Config Config = null;
            if (sender.ProcessErrCode is null) {
                Config = new Config {
                    DateTimeChange = ((PlantCfgActOnl)sender).Config.DateTimeChange,
                    ErrorCntUpdateReq = ((PlantCfgActOnl)sender).Config.ErrorCntUpdateReq,
                };
                Config.CfgIts.AddRange(((PlantCfgActOnl)sender).Config.CfgIts);
            }

            if (((LocationScada)Parent.Parent).DictPlants.ContainsKey(sender.CfmPlantId)) {
                ((LocationScada)Parent.Parent).DictPlants[sender.CfmPlantId].Config = Config;
            }
        }
        #region parameter plant

        private void PlantParaOlTempReportResult(Com sender) {
            // An error reply of a plant carries no parameters (Params still holds the previous
            // plant's): it fills none of its slots.
            foreach (Param itemParam in sender.ProcessErrCode is null ? ((PlantParaOlTemp)sender).Params : []) {
                List<param> value = null;
                // A new key gets one null per plant of the request; the reply fills slot
                // CfmPlantIdx.
                if (!valuesPlParam.TryGetValue(itemParam.wKey, out value)) {
                    value = Enumerable.Repeat<param>(null, sender.PlantIds.Count).ToList();
                    valuesPlParam[itemParam.wKey] = value;
                }
                value[sender.CfmPlantIdx] = new(itemParam);
            }

            // Every 20th result event republishes the partial table so the view fills during long
            // runs; a count of 0 also matches.
            if (sender.CntTotalResultEvts % 20 == 0) {
                SetValuesPlParam();
            }
        }

        /// <summary>
        /// Final publish, then the accumulator is emptied so the next run does not mix in values of
        /// this one.
        /// </summary>
        private void PlantParaOlTempReady(Com sender) {
            SetValuesPlParam();
            valuesPlParam.Clear();
        }

        private void SetValuesPlParam() {
            // Cleared before adding, so each interim publish replaces the previous rows instead of
            // appending.
            ComCmdPlantParaOlTemp.Collection.Clear();
            // One row per parameter key: the key and the values of the plants (one column each).
            ComCmdPlantParaOlTemp.AddCollection(valuesPlParam.Cast<object>());
            ComCmdPlantParaOlTemp.Collection.OnCollectionChangedExpl();
        }


        #endregion parameter plant

        #endregion plant configuration

        public override LocationScada Location {
            get {
                return (LocationScada)Parent.Parent;
            }
        }

        /// <summary>
        /// Builds a new list on each call from Childs, each of which must be a plant; changing it
        /// does not change the node.
        /// </summary>
        public override List<plant> Plants {
            get {
                List<plant> Plants = [];
                foreach (plant item in Childs) {
                    Plants.Add(item);
                }
                return Plants;
            }
        }

        /// <summary>
        /// The node's own id is read as the control type, while PlantGroup reads the parent's id.
        /// </summary>
        public ControlType ControlType {
            get { return (ControlType)iId; }
        }

        public PlantGroup PlantGroup {
            get { return (PlantGroup)(byte)Parent.iId; }
        }

        /// <summary>
        /// Returns the location's own list for this control type, not a copy, or a fresh empty list
        /// when none is registered.
        /// </summary>
        public override List<Process> ReportProcesses {
            get {
                List<Process> ProcessesRelations;
                if (((LocationScada)Parent.Parent).DictReportProcesses.ContainsKey((byte)iId)) {
                    ProcessesRelations = ((LocationScada)Parent.Parent).DictReportProcesses[(byte)iId];
                }
                else {
                    ProcessesRelations = [];
                }
                return ProcessesRelations;
            }
        }

        /// <summary>
        /// New list holding only the processes IsReportProcessesCol accepts, in the location's
        /// order.
        /// </summary>
        public override List<Process> ReportProcessesCol {
            get {
                List<Process> ProcessesCol = [];
                if (((LocationScada)Parent.Parent).DictReportProcesses.ContainsKey((byte)iId)) {
                    foreach (Process ProcessRelation in ((LocationScada)Parent.Parent).DictReportProcesses[(byte)iId]) {
                        if (IsReportProcessesCol(ProcessRelation)) {
                            ProcessesCol.Add(ProcessRelation);
                        }
                    }
                }
                return ProcessesCol;
            }
        }

        #region measure values current

        /// <summary>
        /// Current data is offered for every plant group except Wec and Wec2.
        /// </summary>
        public bool IsAccessDataCurrent {
            get {
                return PlantGroup != PlantGroup.Wec && PlantGroup != PlantGroup.Wec2;
            }
        }

        public Process ProcessReportCurrSel {
            get {
                return processReportCurrSel;
            }
            set {
                // Null is ignored and keeps the previous selection.
                if (value is null) { return; }
                processReportCurrSel = value;
                OnPropertyChanged(nameof(ProcessReportCurrSel));
                // Clearing the interval first makes its setter's read attempt return early, so
                // only the final selection below reads.
                IntervalReportCurrSel = null;

                IntervalsReportCurr.Clear();
                // Fixed choices in this order; Year becomes the default.
                IntervalsReportCurr.Add(Interval.Year);
                IntervalsReportCurr.Add(Interval.Hour);
                IntervalsReportCurr.Add(Interval.Minutes10);
                IntervalsReportCurr.Add(Interval.Minute);
                IntervalsReportCurr.OnCollectionChangedExpl();

                // This assignment starts the aggregation read for the new process, if the node is
                // selected.
                IntervalReportCurrSel = IntervalsReportCurr[0];
            }
        }

        public ObservCollRange<Interval> IntervalsReportCurr {
            get;
            private set;
        }

        /// <summary>
        /// Backing store for IntervalReportCurrSel; setting it directly skips notification and
        /// reading.
        /// </summary>
        private Interval? intervalReportCurrSel {
            get;
            set;
        }
        public Interval? IntervalReportCurrSel {
            get {
                return intervalReportCurrSel;
            }
            set {
                intervalReportCurrSel = value;
                OnPropertyChanged(nameof(IntervalReportCurrSel));

                // Each interval change starts a read under the same condition as IsSelected; the
                // task is not awaited.
                _ = ReadAggregationsCurrentAsync(() => ((applicationRemote)Application.Current).DataApp.IsSelectedAggregationsCurrent && isSelected);
            }
        }

        public ReadItems<RemoteCom.Dto.Aggregation, ViewModel.Aggregation> ReadItemsAggregationsCurrent {
            get;
            set;
        }

        public cfgReport CfgReportCurr {
            get {
                return cfgReportCurr;
            }
            set {
                cfgReportCurr = value;
                OnPropertyChanged(nameof(CfgReportCurr));
            }
        }

        /// <summary>
        /// Reads only when isRead holds, a process and an interval are chosen and the plant group
        /// allows current data; configuration and signal ids are rebuilt before each read so the
        /// request lambda sees them.
        /// </summary>
        public async Task ReadAggregationsCurrentAsync(Func<bool> isRead) {
            if (isRead() && ProcessReportCurrSel is not null) {
                if (IntervalReportCurrSel != null && IsAccessDataCurrent) {
                    ConfigureReadAggregationsAvg();

                    await ReadItemsAggregationsCurrent.ControlReadAsync();
                }
            }
        }

        private void ConfigureReadAggregationsAvg() {
            dataApp dataApp = ((applicationRemote)Application.Current).DataApp;
            // The report configuration depends on process, interval and the session's bus
            // communication version; the session must be a CommunicationProtocol.
            CfgReportCurr = dataApp.GetCfgReport(ProcessReportCurrSel.InstanceName, IntervalReportCurrSel, ((CommunicationProtocol)Location.SessionCtrl).VersionBusCom);
            var idsSignalsMapping = dataApp.CfgScada.DataPairKeys;
            if (idsSignalsMapping is not null) {
                // Flattens every name list of DatPairNames and maps each name to its signal id;
                // unknown names become 0. With no mapping, the previous ids are kept.
                idsSignalsCurrent = [.. CfgReportCurr.DatPairNames.Values.SelectMany(item => item).Select(item => {
                        return idsSignalsMapping.TryGetValue(item, out var value) ? value : 0u;
                    })];
            }
        }

        #endregion measurement values current
        #region statistic



        public bool IsAccessStatistic {
            get {
                // Needs a user level of at most Viewing and a PSTCAL process in the session.
                return ((LocationScada)Parent.Parent).UserLevel <= AccessRightsLevel.Viewing && ((LocationScada)Parent.Parent).SessionCtrl.IdsProcess.ContainsKey("PSTCAL");
            }
        }

        /// <summary>
        /// Forwards to the request held by the statistics command, so changes apply to its next
        /// run.
        /// </summary>
        public ReqEvtStats ReqEvtStats {
            get {
                return ((PlantStateCal)ComCmdPlantStateCal.Com).ReqEvtStats;
            }
            set {
                ((PlantStateCal)ComCmdPlantStateCal.Com).ReqEvtStats = value;
                OnPropertyChanged(nameof(ReqEvtStats));
            }
        }

        /// <summary>
        /// For each event key, counts per plant index; filled by replies and emptied when the
        /// request is ready.
        /// </summary>
        private Dictionary<ushort, List<int?>> objEvtStatsMain {
            get;
            set;
        }

        public ComCommand ComCmdPlantStateCal {
            get;
            private set;
        }

        #endregion
        #region program version

        public PlantVersActual PlantVersActual {
            get;
            private set;
        }

        public RelayCommand CmdProgVersUpdate {
            get;
            private set;
        }

        public IEnumerable<DescColumn> DescColumnsDeviceSoftware {
            get;
            private set;
        }

        public ObservCollRange<DeviceSoftwareItem> DeviceSoftwareItems {
            get;
        }

        #endregion
        #region plant configuration

        public bool IsAccessDeviceConfiguration {
            get {
                // Needs a user level of at most Service, a PLANTCFG process and a Wec control
                // type; the leading true has no effect.
                return true &&
                    ((LocationScada)Parent.Parent).UserLevel <= AccessRightsLevel.Service &&
                    ((LocationScada)Parent.Parent).SessionCtrl.IdsProcess.ContainsKey("PLANTCFG") &&
                    ControlType.GetPlantGroup() == MELTELIO.SCADA.Commons.Enum.PlantGroup.Wec
                    ;
            }
        }

        public RelayCommand CmdPlantCfgUpdate {
            get;
            private set;
        }

        public List<string> CfgNames {
            get;
            private set;
        }

        public PlantCfgDesc objPlantCfgDesc {
            get;
            private set;
        }

        public PlantCfgActOnl PlantCfgActOnl {
            get;
            private set;
        }

        public bool isParamCfgs {
            get;
            set;
        }

        #region plant parameter

        public bool IsAccessParameterControlType {
            get {
                LocationScada loc = (LocationScada)Parent.Parent;
                bool rights = loc.UserLevel <= AccessRightsLevel.PlantAdmin && loc.SessionCtrl.IdsProcess.ContainsKey("PLANTPAR");
                // Also requires known parameter configuration versions for this control type.
                return rights && loc.CtrlTypeParaCfgsVersions.ContainsKey(ControlType);
            }
        }

        #endregion

        public bool IsAccessTemperature {
            get {
                // Needs a user level of at most PlantAdmin, a BUSKOM process and a Wec control
                // type.
                return true &&
                    ((LocationScada)Parent.Parent).UserLevel <= AccessRightsLevel.PlantAdmin &&
                    ((LocationScada)Parent.Parent).SessionCtrl.IdsProcess.ContainsKey("BUSKOM") &&
                    ControlType.GetPlantGroup() == MELTELIO.SCADA.Commons.Enum.PlantGroup.Wec;
            }
        }

        public ComCommand ComCmdPlantParaOlTemp {
            get;
            private set;
        }

        public IEnumerable<DescColumn> DescColumnsPlants {
            get {
                // One column per plant, in the order of Plants.
                return Plants.Select(plant => new DescColumn(plant.iId));
            }
        }

        private void ProgVersUpdate() {
            Location.ExecuteAction(PlantVersActual);
        }

        private void PlantCfgUpdate() {
            // Runs only when the location allows execution; each plant's Config is cleared first
            // so that only configs from the coming online replies show, then the chain of actual
            // config, descriptions and online config starts.
            if (((LocationScada)Parent.Parent).GetCanExecute(true)) {
                foreach (hierarchicalItem item in Childs) {
                    ((plant)item).Config = null;
                }
                Location.ExecuteAction(plantCfgActual);
            }
        }
        #endregion
        #endregion

    }
}
