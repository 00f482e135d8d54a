/*
 * View model for a group of WEC plants. It reads live measurements, current aggregations with
 * availabilities, and per-device and average history reports over the location's session, and it
 * sends start/stop commands and parameter edits. Setters of the selected process, interval and
 * date start the reads. Each read is gated by a Func<bool> that checks the application's selected
 * tab and the group's isSelected. A Configure step rebuilds the report config and the signal id
 * array before the ReadItems acquire lambda runs, because that lambda reads those fields when it
 * is called. Parameter values are collected from BusComDatNr report results; edits are made on
 * clones and compared against the originals before sending.
 */
namespace MELTELIO.SCADA.Client.Remote3
{
    #region using

    using MELTELIO.SCADA.Client.Protocol;
    using MELTELIO.SCADA.Client.Remote3.Data;
    using MELTELIO.SCADA.Client.Remote3.ViewModel;
    using MELTELIO.SCADA.Commons.Enum;
    using MELTELIO.SCADA.RemoteCom.Dto;
    using MELTELIO.SCADA.RemoteCom.Service;
    using MELTELIO.SCADA.Util;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using Telerik.Windows.Controls.GridView;

    #endregion
    /// <summary>
    /// Uses Plants, Location, Parent and the isSelected field from plGroup.
    /// </summary>
    public class plGroupWec : plGroup
    {
        #region methods

        /// <summary>
        /// The order of steps matters: the ReadItems lambdas capture fields such as
        /// idsSignalsCurrent and read them at call time. The interval collections must exist before
        /// the process setters at the end run, because those setters clear and refill them.
        /// </summary>
        public plGroupWec(LocationScada location, int id)
            : base(location, id)
        {
            #region Ac/current

            // The plant ids of every plant in the group are cast to byte. IntervalDataCurrSel is
            // read and cast when the lambda runs, so it must be non-null then;
            // ReadAggregationsCurrentAsync checks this first. The report name matches the one used
            // in ConfigureReadAggregationsCurrent.
            ReadItemsAggregationsCurrent = new ReadItems<RemoteCom.Dto.Aggregation, ViewModel.Aggregation>(location.SessionCtrl,
                async () => await ((CommunicationExtended)SessionCtrl).AcquireAggregationsCurrentAsync(
                    Plants.Select(item => (byte)item.iId),
                    Util.LegacyMapping.Intervals[(Interval)IntervalDataCurrSel],
                    idsSignalsCurrent,
                    "WECSTD"),
                item => ToViewModel(item, CfgReportCur),
                "Aggregations current");

            #endregion

            #region Devices

            // One Range object is handed both to the acquire call and to ReadItems, so the two
            // share it. The device history passes the selected date; the average history further
            // down passes null instead.
            var rangeAggregationsDevices = new MELTELIO.SCADA.RemoteCom.Service.Range(10, 65535);
            ReadItemsAggregationsDevices = new ReadItems<RemoteCom.Dto.Aggregation, ViewModel.Aggregation>(location.SessionCtrl,
                async () => await ((CommunicationExtended)SessionCtrl).AcquireAggregationsHistAsync(
                    rangeAggregationsDevices,
                    0,
                    Util.LegacyMapping.Intervals[(Interval)IntervalReportHistPlSel],
                    idsSignalsDevices,
                    ProcessReportHistPlSel.InstanceName,
                    DateTimeReportHistPlSel),
                item => ToViewModel(item, CfgReportHistPl),
                "Aggregations devices",
                rangeAggregationsDevices);

            // Must be created here, before ProcessReportHistPlSel is set at the end of the
            // constructor, because that setter calls Clear and Add on it.
            IntervalsReportHistPl = new();

            #endregion

            #region Avg        

            var rangeAggregationsAvg = new RemoteCom.Service.Range(10, 65535);
            ReadItemsAggregationsAvg = new ReadItems<RemoteCom.Dto.Aggregation, ViewModel.Aggregation>(location.SessionCtrl,
                async () => await ((CommunicationExtended)SessionCtrl).AcquireAggregationsHistAsync(
                    rangeAggregationsAvg,
                    0,
                    Util.LegacyMapping.Intervals[(Interval)IntervalReportHistAvgSel],
                    idsSignalsAvg,
                    ProcessReportHistAvgSel.InstanceName,
                    null),
                item => ToViewModel(item, CfgReportHistAvg),
                "Aggregations average",
                rangeAggregationsAvg);

            // Same reason as IntervalsReportHistPl: the ProcessReportHistAvgSel setter fills this
            // collection.
            IntervalsReportHistAvg = new();

            #endregion

            // Selecting Minutes10 below triggers a read attempt, which does nothing until the group
            // is selected.
            IntervalsDataCurr = new() { Interval.Minutes10, Interval.Hour, Interval.Day, Interval.Month };
            IntervalDataCurrSel = Interval.Minutes10;

            // The can-execute lambdas read PlantControlSet only when they are evaluated; the field
            // is assigned further down in this constructor.
            objCmdCtrlActionStart = new RelayCommand(
                param => RunPlantControlSet(CtrlVal.Start, false),
                param => PlantControlSet.StateCom == Com.State.bReady);

            // Stop60 and Stop90 differ only in the 90-degree flag passed to RunPlantControlSet.
            CmdCtrlStop60 = new RelayCommand(
                param => RunPlantControlSet(CtrlVal.Stop, false),
                param => PlantControlSet.StateCom == Com.State.bReady);

            CmdCtrlStop90 = new RelayCommand(
                param => RunPlantControlSet(CtrlVal.Stop, true),
                param => PlantControlSet.StateCom == Com.State.bReady);

            // External stop: the reason (and the 90 degree stop it allows) is chosen in the dialog
            // of ViewModel.StopExternWec.
            CmdCtrlStopExternGet = new RelayCommand(
                param => CtrlStopExternGet(),
                param => PlantControlSet.StateCom == Com.State.bReady);
            // StopExternWec stays null until CtrlStopExternGet runs, hence the ?. in can-execute.
            // The execute lambda dereferences it without a check and relies on can-execute having
            // passed.
            CmdCtrlStopExternExe = new RelayCommand(
                param => RunPlantControlSet(CtrlVal.Stop, StopExternWec.IsStop90Degree, StopExternWec.StopExternSelected),
                param => StopExternWec?.StopExternSelected != null && PlantControlSet.StateCom == Com.State.bReady);

            // A null default from the location becomes false.
            IsStopGradient = location.IsStopGradientDefault.GetValueOrDefault();

            // Built with the location's protocol version. Plant id and plant type are set once
            // here; RunPlantControlSet changes only the value, the stop flags and the external
            // reason.
            PlantControlSet = new(((LocationScada)Parent).VersionProtocol);
            PlantControlSet.CtrlAction.bPlantId = 0;
            PlantControlSet.CtrlAction.bPlantType = 1;

            // The command wraps a BusComDatNr whose bus items are added below. Refreshing it fills
            // Collection through BusComDatNrParamGetReportResult.
            ComCmdParamWecs = new(Location.SessionCtrl, new BusComDatNr());
            objCmdParamWecEditGet = new RelayCommand(
                param => ParamWecEditGet(),
                param => ComCmdParamWecs.RelayCmdRefresh.CanExecute(null));
            // objPlControlWecPara is assigned just below; the lambda only reads it when evaluated.
            objCmdParamWecEditExe = new RelayCommand(
                param => ParamWecEditExe(),
                param => objPlControlWecPara.StateCom == Com.State.bReady);

            objPlControlWecPara = new PlantControlWecPara();

            // All three ranges start at 0..0, and no member here changes them.
            RangeCfgPowerAct = new()
            {
                Minimum = 0.0,
                Maximum = 0.0
            };
            RangeCfgRePw = new()
            {
                Minimum = 0.0,
                Maximum = 0.0
            };
            RangeCfgRotSp = new()
            {
                Minimum = 0.0,
                Maximum = 0.0
            };

            // The order of the eleven items is a contract. BusComDatNrParamGetReportResult reads
            // BusIts[0] to BusIts[10] by index (index 0 becomes dPowerSlope, index 4
            // OperatingModus, and so on), so adding or reordering items here must be mirrored
            // there.
            var busComDat = ComCmdParamWecs.Com as BusComDatNr;
            busComDat.BusIts.Add(new("arwParDpDt"));
            busComDat.BusIts.Add(new("arwParPhi"));
            busComDat.BusIts.Add(new("arwParP"));
            busComDat.BusIts.Add(new("arwParRegP"));
            busComDat.BusIts.Add(new("arwParMode"));
            busComDat.BusIts.Add(new("arwParQ_P"));
            busComDat.BusIts.Add(new("arwParQ"));
            busComDat.BusIts.Add(new("arwPaReQ_P"));
            busComDat.BusIts.Add(new("arwParRegQ"));
            busComDat.BusIts.Add(new("arwParNomP"));
            busComDat.BusIts.Add(new("arwParNomQ"));
            ((applicationRemote)Application.Current).DataApp.CfgScada.SetDataPairKeys(busComDat.BusIts);

            // Both control objects report errors through ShowErrorReady. A finished parameter
            // write also triggers PlControlWecParaReady, which re-reads the values. ReportResult
            // turns each answer of the parameter read into a collection entry.
            PlantControlSet.Ready += new Com.ReadyEventHandler(ShowErrorReady);
            ComCmdParamWecs.Com.ReportResult += new Com.ReportResultEventHandler(BusComDatNrParamGetReportResult);
            objPlControlWecPara.Ready += new Com.ReadyEventHandler(ShowErrorReady);
            objPlControlWecPara.Ready += new Com.ReadyEventHandler(PlControlWecParaReady);

            // Each looping read has its own lock, so the measurement loop and the availability
            // loop are locked independently.
            lockReadReadMeasurements = new LockRead();
            lockReadAvailabilities = new LockRead();

            // Setting a process fills its interval list and selects the first interval, which
            // starts a gated read. With no report processes, both selections stay null and the
            // history reads return early.
            if (ReportProcesses.Count > 0)
            {
                ProcessReportHistPlSel = ReportProcesses[0];
                ProcessReportHistAvgSel = ReportProcesses[0];
            }
        }

        /// <summary>
        /// The getter returns the base field. The setter starts four reads without awaiting them.
        /// Each gate combines the tab flag of DataApp with the new selection, so deselecting the
        /// group lets the calls return early. ReadAvailabilitiesWecsAsync is not started here.
        /// </summary>
        public override bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // The group's own selection: its availabilities (tab DeviceGroupAvailabilities) and
                // the remote display.
                base.IsSelected = value;

                var dataApp = ((applicationRemote)Application.Current).DataApp;

                ReadMeasurementsAsync(() => dataApp.IsSelectedWecsOvervw && isSelected);
                ReadAggregationsCurrentAsync(() => dataApp.IsSelectedWecsDataCurrent && isSelected);
                ReadAggregationsDevicesAsync(() => dataApp.IsSelectedAggregations && isSelected);
                ReadAggregationsAvgAsync(() => dataApp.IsSelectedAggregations && isSelected);
            }
        }

        #region Ac/current

        public ReadItems<RemoteCom.Dto.Aggregation, ViewModel.Aggregation> ReadItemsAggregationsCurrent { get; set; }

        public List<Commons.Enum.Interval> IntervalsDataCurr { get; private set; }

        /// <summary>
        /// Private backing property for IntervalDataCurrSel.
        /// </summary>
        private Interval? intervalDataCurrSel { get; set; }

        public Interval? IntervalDataCurrSel
        {
            get { return intervalDataCurrSel; }
            set
            {
                intervalDataCurrSel = value;
                OnPropertyChanged(nameof(IntervalDataCurrSel));

                // Not awaited. Every interval change issues a new read while the data-current tab
                // and the group are selected.
                ReadAggregationsCurrentAsync(() => ((applicationRemote)Application.Current).DataApp.IsSelectedWecsDataCurrent && isSelected);
            }
        }

        public cfgReport CfgReportCur
        {
            get { return cfgReportCur; }
            set
            {
                cfgReportCur = value;
                OnPropertyChanged(nameof(CfgReportCur));
            }
        }
        private cfgReport cfgReportCur;

        /// <summary>
        /// Null until ConfigureReadAggregationsCurrent runs with a non-null DataPairKeys mapping.
        /// If the mapping is null, the previous array is kept.
        /// </summary>
        private uint[] idsSignalsCurrent;

        /// <summary>
        /// Configures and reads the current aggregations, then makes one availability request per
        /// item, one after another, using the item's device id. The selected interval picks the
        /// period: for example Hour stores avl.Week in item.Availability. Any interval outside the
        /// four cases leaves Availability unchanged.
        /// </summary>
        public async Task ReadAggregationsCurrentAsync(Func<bool> isRead)
        {
            if (isRead())
            {
                if (IntervalDataCurrSel != null)
                {
                    ConfigureReadAggregationsCurrent();

                    await ReadItemsAggregationsCurrent.ControlReadAsync(false);

                    foreach (var item in ReadItemsAggregationsCurrent.Items)
                    {
                        var avl = await SessionCtrl.AcquireAvailabilitiesCurrentLegacy((byte)item.AggregationM.IdDevice);

                        switch ((MELTELIO.SCADA.Commons.Enum.Interval)IntervalDataCurrSel)
                        {
                            case MELTELIO.SCADA.Commons.Enum.Interval.Minutes10: item.Availability = avl.Day; break;
                            case MELTELIO.SCADA.Commons.Enum.Interval.Hour: item.Availability = avl.Week; break;
                            case MELTELIO.SCADA.Commons.Enum.Interval.Day: item.Availability = avl.Month; break;
                            case MELTELIO.SCADA.Commons.Enum.Interval.Month: item.Availability = avl.Year; break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the WECSTD report config for the selected interval and bus version. It then
        /// flattens the name lists in DatPairNames, in dictionary order, into signal ids. Names
        /// missing from the mapping become 0, so names A and B with only A mapped to 17 give [17,
        /// 0].
        /// </summary>
        private void ConfigureReadAggregationsCurrent()
        {
            var dataApp = ((applicationRemote)Application.Current).DataApp;

            CfgReportCur = dataApp.GetCfgReport(
                "WECSTD",
                IntervalDataCurrSel,
                Location.SessionCtrl.VersionBusCom);

            var idsSignalsMapping = dataApp.CfgScada.DataPairKeys;

            if (idsSignalsMapping != null)
            {
                idsSignalsCurrent = CfgReportCur.DatPairNames.Values
                    .SelectMany(item => item)
                    .Select(item => idsSignalsMapping.TryGetValue(item, out var idSignal) ? idSignal : 0)
                    .ToArray();
            }
        }

        #endregion

        #region Devices

        public ReadItems<RemoteCom.Dto.Aggregation, ViewModel.Aggregation> ReadItemsAggregationsDevices { get; set; }

        public cfgReport CfgReportHistPl
        {
            get { return cfgReportHistPl; }
            set
            {
                cfgReportHistPl = value;
                OnPropertyChanged(nameof(CfgReportHistPl));
            }
        }
        /// <summary>
        /// Set only by ConfigureReadAggregationsDevices; it is also the config handed to
        /// ToViewModel for device items.
        /// </summary>
        private cfgReport cfgReportHistPl;

        /// <summary>
        /// A null value is ignored and the previous process is kept. Trace: the interval is set to
        /// null, which resets the date and calls the read, but the read returns because the
        /// interval is null. The list is refilled with four intervals and the change is raised
        /// explicitly. Selecting Minutes10 then resets the date again, and that triggers the one
        /// effective read.
        /// </summary>
        public Process ProcessReportHistPlSel
        {
            get { return processReportHistPlSel; }
            set
            {
                if (value != null)
                {
                    processReportHistPlSel = value;
                    OnPropertyChanged(nameof(ProcessReportHistPlSel));

                    IntervalReportHistPlSel = null;

                    IntervalsReportHistPl.Clear();
                    IntervalsReportHistPl.Add(Interval.Minutes10);
                    IntervalsReportHistPl.Add(Interval.Hour);
                    IntervalsReportHistPl.Add(Interval.Day);
                    IntervalsReportHistPl.Add(Interval.Month);
                    IntervalsReportHistPl.OnCollectionChangedExpl();

                    IntervalReportHistPlSel = IntervalsReportHistPl[0];
                }
            }
        }
        private Process processReportHistPlSel;

        public ObservCollRange<Interval> IntervalsReportHistPl { get; private set; }

        private Interval? intervalReportHistPlSel { get; set; }

        /// <summary>
        /// Every interval change resets the date to local now minus one day and discards a date
        /// picked earlier. The date setter is what starts the read.
        /// </summary>
        public Interval? IntervalReportHistPlSel
        {
            get { return intervalReportHistPlSel; }
            set
            {
                intervalReportHistPlSel = value;
                OnPropertyChanged(nameof(IntervalReportHistPlSel));
                DateTimeReportHistPlSel = DateTime.Now.AddDays(-1);
            }
        }

        private DateTime? dateTimeReportHistPlSel { get; set; }

        /// <summary>
        /// Setting the date directly also starts a read of the device report.
        /// </summary>
        public DateTime? DateTimeReportHistPlSel
        {
            get { return dateTimeReportHistPlSel; }
            set
            {
                dateTimeReportHistPlSel = value;
                OnPropertyChanged(nameof(DateTimeReportHistPlSel));

                ReadAggregationsDevicesAsync(() => ((applicationRemote)Application.Current).DataApp.IsSelectedAggregations && isSelected);
            }
        }

        private uint[] idsSignalsDevices;

        /// <summary>
        /// Needs a process, an interval and a date. If any is missing, nothing is configured or
        /// read.
        /// </summary>
        public async Task ReadAggregationsDevicesAsync(Func<bool> isRead)
        {
            if (isRead()
                && ProcessReportHistPlSel != null)
            {
                // Hold back execution in some application states
                if (IntervalReportHistPlSel != null
                    && DateTimeReportHistPlSel != null)
                {
                    ConfigureReadAggregationsDevices();
                    await ReadItemsAggregationsDevices.ControlReadAsync(false);
                }
            }
        }

        /// <summary>
        /// Same mapping as ConfigureReadAggregationsCurrent, but the report name comes from the
        /// selected process instance.
        /// </summary>
        private void ConfigureReadAggregationsDevices()
        {
            var dataApp = ((applicationRemote)Application.Current).DataApp;

            CfgReportHistPl = dataApp.GetCfgReport(
                ProcessReportHistPlSel.InstanceName,
                IntervalReportHistPlSel,
                Location.SessionCtrl.VersionBusCom);

            var idsSignalsMapping = dataApp.CfgScada.DataPairKeys;

            if (idsSignalsMapping != null)
            {
                idsSignalsDevices = CfgReportHistPl.DatPairNames.Values
                    .SelectMany(item => item)
                    .Select(item => idsSignalsMapping.TryGetValue(item, out var idSignal) ? idSignal : 0)
                    .ToArray();
            }
        }

        #endregion

        #region Avg        

        public ReadItems<RemoteCom.Dto.Aggregation, ViewModel.Aggregation> ReadItemsAggregationsAvg { get; set; }

        public cfgReport CfgReportHistAvg
        {
            get { return cfgReportHistAvg; }
            set
            {
                cfgReportHistAvg = value;
                OnPropertyChanged(nameof(CfgReportHistAvg));
            }
        }
        private cfgReport cfgReportHistAvg;

        /// <summary>
        /// Like ProcessReportHistPlSel, but the interval setter reads directly and there is no
        /// date. Setting the interval to null calls the read, which returns early because the
        /// interval is null.
        /// </summary>
        public Process ProcessReportHistAvgSel
        {
            get { return processReportHistAvgSel; }
            set
            {
                if (value != null)
                {
                    processReportHistAvgSel = value;
                    OnPropertyChanged(nameof(ProcessReportHistAvgSel));

                    IntervalReportHistAvgSel = null;

                    IntervalsReportHistAvg.Clear();
                    IntervalsReportHistAvg.Add(Interval.Minutes10);
                    IntervalsReportHistAvg.Add(Interval.Hour);
                    IntervalsReportHistAvg.Add(Interval.Day);
                    IntervalsReportHistAvg.Add(Interval.Month);
                    // The average report offers Year in addition to the four intervals of the
                    // devices report.
                    IntervalsReportHistAvg.Add(Interval.Year);
                    IntervalsReportHistAvg.OnCollectionChangedExpl();

                    IntervalReportHistAvgSel = IntervalsReportHistAvg[0];
                }
            }
        }
        private Process processReportHistAvgSel;

        public ObservCollRange<Interval> IntervalsReportHistAvg { get; private set; }

        private Interval? intervalReportHistAvgSel { get; set; }

        /// <summary>
        /// Unlike the devices report, this setter starts the read itself.
        /// </summary>
        public Interval? IntervalReportHistAvgSel
        {
            get { return intervalReportHistAvgSel; }
            set
            {
                intervalReportHistAvgSel = value;
                OnPropertyChanged(nameof(IntervalReportHistAvgSel));

                ReadAggregationsAvgAsync(() => ((applicationRemote)Application.Current).DataApp.IsSelectedAggregations && isSelected);
            }
        }

        private uint[] idsSignalsAvg;

        /// <summary>
        /// Needs only a process and an interval; the acquire call passes null for the date.
        /// </summary>
        public async Task ReadAggregationsAvgAsync(Func<bool> isRead)
        {
            if (isRead()
                && ProcessReportHistAvgSel != null)
            {
                // Hold back execution in some application states
                if (IntervalReportHistAvgSel != null)
                {
                    ConfigureReadAggregationsAvg();
                    await ReadItemsAggregationsAvg.ControlReadAsync(false);
                }
            }
        }

        /// <summary>
        /// Same signal id mapping as the other Configure methods, using the average report config.
        /// </summary>
        private void ConfigureReadAggregationsAvg()
        {
            var dataApp = ((applicationRemote)Application.Current).DataApp;

            CfgReportHistAvg = dataApp.GetCfgReport(
                ProcessReportHistAvgSel.InstanceName,
                IntervalReportHistAvgSel,
                Location.SessionCtrl.VersionBusCom);

            var idsSignalsMapping = dataApp.CfgScada.DataPairKeys;

            if (idsSignalsMapping != null)
            {
                idsSignalsAvg = CfgReportHistAvg.DatPairNames.Values
                    .SelectMany(item => item)
                    .Select(item => idsSignalsMapping.TryGetValue(item, out var idSignal) ? idSignal : 0)
                    .ToArray();
            }
        }

        #endregion

        /// <summary>
        /// Throws InvalidCastException if Parent is not a LocationScada.
        /// </summary>
        public MELTELIO.SCADA.Remote3.Communication SessionCtrl => ((LocationScada)Parent).SessionCtrl;

        #region Overview

        /// <summary>
        /// Runs a looping read inside the session's RunActionAsync; isRequested, 100 and the
        /// measurement lock go to Reader.ReadLoopingAsync. Each pass fetches one real-time
        /// measurement per plant, stores it on the PlWec and recomputes the live grid's aggregates.
        /// It also copies the measurement and operating time into DataApp.ItemsWec, keyed first by
        /// the parent id and then by the plant id. A ServiceException skips only that plant.
        /// </summary>
        public async Task ReadMeasurementsAsync(Func<bool> isRequested) =>
            await SessionCtrl.RunActionAsync(() => Reader.ReadLoopingAsync(async () =>
            {
                foreach (var plant in Plants)
                {
                    try
                    {
                        var measurement =
                            new ViewModel.Measurement(await ((CommunicationExtended)SessionCtrl).LegacyAcquireMeasurementsRtWecAsync((byte)plant.iId), null);

                        ((PlWec)plant).Measurement = measurement;
                        ((contPlGroupWec)Application.Current.Resources["ContPlGroupWec"]).WA_PlGroupWecLiveGridVw.GdVw.CalculateAggregates();

                        if (((applicationRemote)Application.Current).DataApp.ItemsWec.TryGetValue((uint)Parent.iId,
                            out var byItems))
                        {
                            if (byItems.TryGetValue((byte)plant.iId, out itemWec item))
                            {
                                item.Update.Measurement = measurement;
                                item.Update.TimeSpanOperating = ((PlWec)plant).TimeSpanOperating;
                            }
                        }
                    }
                    catch (ServiceException) { }
                }
            },
            isRequested,
            100,
            lockReadReadMeasurements),
            true,
            "",
            null);

        private readonly LockRead lockReadReadMeasurements;

        #endregion

        #region Availability

        /// <summary>
        /// Requests availabilities for all plants at once. Responses are matched by index, so
        /// responses[i] is taken to belong to plantIds[i] and Plants[i]. More responses than plants
        /// would overrun those lists. AvailMonth always takes the month value, while
        /// Plants[i].Avail follows the selected interval.
        /// </summary>
        public async Task ReadAvailabilitiesWecsAsync(Func<bool> isRequested) =>
            await SessionCtrl.RunActionAsync(() => Reader.ReadLoopingAsync(async () =>
            {
                var plantIds = Plants.Select(item => (byte)item.iId).ToList();

                var responses = await SessionCtrl.AcquireAvailabilitiesCurrentLegacy(plantIds);

                if (((applicationRemote)Application.Current).DataApp.ItemsWec.TryGetValue((uint)Parent.iId,
                  out var byItems))
                {
                    for (int i = 0; i < responses.Count; i++)
                    {
                        if (byItems.TryGetValue(plantIds[i], out itemWec item))
                        {
                            item.Update.AvailMonth = responses[i].Month;
                        }
                    }
                }

                for (int i = 0; i < responses.Count; ++i)
                {
                    // The cast throws if IntervalDataCurrSel is null. The same interval-to-period
                    // mapping is used in ReadAggregationsCurrentAsync: Minutes10 to day, Hour to
                    // week, Day to month, Month to year.
                    switch ((MELTELIO.SCADA.Commons.Enum.Interval)IntervalDataCurrSel)
                    {
                        case MELTELIO.SCADA.Commons.Enum.Interval.Month: Plants[i].Avail = responses[i].Year; break;
                        case MELTELIO.SCADA.Commons.Enum.Interval.Day: Plants[i].Avail = responses[i].Month; break;
                        case MELTELIO.SCADA.Commons.Enum.Interval.Hour: Plants[i].Avail = responses[i].Week; break;
                        case MELTELIO.SCADA.Commons.Enum.Interval.Minutes10: Plants[i].Avail = responses[i].Day; break;
                    }
                }

                ((contPlGroupWec)Application.Current.Resources["ContPlGroupWec"]).WA_PlGroupWecDataCur.GdVw.CalculateAggregates();
            },
            isRequested,
            100,
            lockReadAvailabilities),
            true,
            "",
            null);

        private readonly LockRead lockReadAvailabilities;

        #endregion

        #region Control

        /// <summary>
        /// Handles one parameter read result. A null ProcessErrCode marks a valid answer. Values
        /// are taken by index in the order the bus items were added in the constructor, and
        /// dPowerSlope is rounded to one decimal. OperatingModus casts the double to byte, which
        /// truncates, for example 2.0 to 2. Each valid answer appends one entry named from
        /// DictPlants by the confirmed plant id, which must be present there.
        /// </summary>
        private void BusComDatNrParamGetReportResult(Com sender)
        {
            var busComDat = sender as BusComDatNr;

            // Filter out invalid response
            if (busComDat.ProcessErrCode == null)
            {
                // Because data are the wanted values
                var newData = new ParamWec
                {
                    // Update
                    dPowerSlope = Math.Round(busComDat.BusIts[0].dValue, 1),
                    dPhaseAngle = busComDat.BusIts[1].dValue,
                    dPower = busComDat.BusIts[2].dValue,
                    dPowerControl = busComDat.BusIts[3].dValue,
                    OperatingModus = (ParamWec.operatingModus)(byte)busComDat.BusIts[4].dValue,
                    dReactivePower_Power = busComDat.BusIts[5].dValue,
                    dReactivePowerAbsolute = busComDat.BusIts[6].dValue,
                    dSetValReactivePower_Power = busComDat.BusIts[7].dValue,
                    dSetValReactivePower = busComDat.BusIts[8].dValue,
                    dPowerNominal = busComDat.BusIts[9].dValue,
                    dReactivePowerNominal = busComDat.BusIts[10].dValue
                };

                plantItem newPl = new(sender.CfmPlantId, ((LocationScada)Parent).DictPlants[sender.CfmPlantId].Txt, newData);

                ComCmdParamWecs.Collection.Add(newPl);
                ComCmdParamWecs.Collection.OnCollectionChangedExpl();
            }
        }

        /// <summary>
        /// Reloads the parameter values after a write has finished, if the refresh command allows
        /// it.
        /// </summary>
        private void PlControlWecParaReady(Com sender)
        {
            if (ComCmdParamWecs.RelayCmdRefresh.CanExecute(null))
            {
                ComCmdParamWecs.RelayCmdRefresh.Execute(null);
            }
        }

        /// <summary>
        /// Does nothing when the location refuses execution. Start and the 60/90 stops pass a null
        /// external reason, which clears any reason left from an earlier external stop, because
        /// PlantControlSet is shared by all commands.
        /// </summary>
        private void RunPlantControlSet(CtrlVal bCtrlVal, bool oIs90DegreeStop, Protocol.StopExtern? stopExtern = null)
        {
            if (Location.GetCanExecute(true))
            {
                // Set exe parameters
                PlantControlSet.CtrlAction.bCtrlVal = bCtrlVal;
                PlantControlSet.CtrlAction.oIs90DegreeStop = oIs90DegreeStop;
                PlantControlSet.CtrlAction.IsStopGradient = IsStopGradient;
                PlantControlSet.CtrlAction.StopExtern = stopExtern;

                Location.ExecuteAction(PlantControlSet);
            }
        }

        public RelayCommand objCmdCtrlActionStart { get; set; }

        public RelayCommand CmdCtrlStop60 { get; set; }

        public RelayCommand CmdCtrlStop90 { get; set; }

        public RelayCommand CmdCtrlStopExternGet { get; set; }

        public RelayCommand CmdCtrlStopExternExe { get; set; }

        /// <summary>
        /// The external stop being chosen in the dialog.
        /// </summary>
        public ViewModel.StopExternWec StopExternWec { get; private set; }

        /// <summary>
        /// A new StopExternWec each time discards the previous choice. The dialog is bound to
        /// CmdCtrlStopExternExe, which stays disabled until a reason is selected.
        /// </summary>
        private void CtrlStopExternGet()
        {
            StopExternWec = new ViewModel.StopExternWec();
            var dataApp = ((applicationRemote)Application.Current).DataApp;
            dataApp.Dialog.Show(dataApp.GetTransl("External stop"), CmdCtrlStopExternExe, StopExternWec);
        }

        public bool IsStopGradient { get; set; }

        private PlantControlSet PlantControlSet { get; set; }
        /// <summary>
        /// True only when the user level compares at or below Service2 and the session lists a
        /// process named PLANTCTR.
        /// </summary>
        public bool IsAccessParameterLegacy => (Location.UserLevel <= UserLevel.Service2) && SessionCtrl.IdsProcess.ContainsKey("PLANTCTR");

        /// <summary>
        /// Copies each entry with a cloned ParamWec, so the dialog edits leave Collection untouched
        /// until ParamWecEditExe compares the two. The copies keep the Collection order, which the
        /// index-based comparison relies on.
        /// </summary>
        private void ParamWecEditGet()
        {
            ParamsWecEdit = new paramsWec();

            foreach (plantItem item in ComCmdParamWecs.Collection)
            {
                ParamsWecEdit.objParamsWec.Add(
                    new plantItem(
                        item.bId,
                        item.sTxt,
                        (item.objData as ParamWec).Clone()));
            }

            // Set dialog parameters
            var dataApp = ((applicationRemote)Application.Current).DataApp;
            dataApp.Dialog.Show(dataApp.GetTransl("Edit"), objCmdParamWecEditExe, ParamsWecEdit);
        }

        /// <summary>
        /// Clears the previous lists, then walks Collection and ParamsWecEdit by the same index. A
        /// plant is sent only if at least one of the eleven fields differs; doubles are compared
        /// exactly with !=. New values are keyed by plant id. ExecuteAction runs even when no plant
        /// changed.
        /// </summary>
        private void ParamWecEditExe()
        {
            if (((LocationScada)Parent).GetCanExecute(true))
            {
                // Only changed values are send
                objPlControlWecPara.PlantIds.Clear();
                objPlControlWecPara.ParamsWec.Clear();

                for (int i = 0; i < ComCmdParamWecs.Collection.Count; ++i)
                {
                    var itemValue = ComCmdParamWecs.Collection[i] as plantItem;
                    var valueOld = itemValue.objData as ParamWec;
                    var valueNew = ParamsWecEdit.objParamsWec[i].objData as ParamWec;

                    // Domain value type equals is an public instance equals operation
                    if (valueOld.dPower != valueNew.dPower ||
                        valueOld.dPhaseAngle != valueNew.dPhaseAngle ||
                        valueOld.dPowerSlope != valueNew.dPowerSlope ||
                        valueOld.dPowerControl != valueNew.dPowerControl ||
                        valueOld.OperatingModus != valueNew.OperatingModus ||
                        valueOld.dReactivePower_Power != valueNew.dReactivePower_Power ||
                        valueOld.dReactivePowerAbsolute != valueNew.dReactivePowerAbsolute ||
                        valueOld.dSetValReactivePower_Power != valueNew.dSetValReactivePower_Power ||
                        valueOld.dSetValReactivePower != valueNew.dSetValReactivePower ||
                        valueOld.dPowerNominal != valueNew.dPowerNominal ||
                        valueOld.dReactivePowerNominal != valueNew.dReactivePowerNominal)
                    {
                        objPlControlWecPara.PlantIds.Add(itemValue.bId);
                        objPlControlWecPara.ParamsWec[itemValue.bId] = valueNew;
                    }
                }

                Location.ExecuteAction(objPlControlWecPara);
            }
        }

        /// <summary>
        /// Its Collection holds the last read parameter values, one plantItem per plant, and is the
        /// reference for change detection.
        /// </summary>
        public ComCommand ComCmdParamWecs { get; private set; }

        /// <summary>
        /// Set by ParamWecEditGet and read by ParamWecEditExe.
        /// </summary>
        private paramsWec ParamsWecEdit { get; set; }

        public RelayCommand objCmdParamWecEditGet { get; set; }

        public RelayCommand objCmdParamWecEditExe { get; set; }

        /// <summary>
        /// Shared by every parameter write; its PlantIds and ParamsWec are rebuilt on each
        /// ParamWecEditExe.
        /// </summary>
        public PlantControlWecPara objPlControlWecPara { get; private set; }

        public RangeCfg RangeCfgPowerAct { get; private set; }

        public RangeCfg RangeCfgRePw { get; private set; }

        public RangeCfg RangeCfgRotSp { get; private set; }

        #endregion

        #endregion
    }
}
