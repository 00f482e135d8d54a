using System;
using System.Linq;
using System.Threading.Tasks;
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.Util;
using CfgPlant = MELTELIO.SCADA.RemoteCom.Dto.CfgPlant;
using RangeCfg = MELTELIO.SCADA.Client.Remote3.Data.RangeCfg;
using Communication = MELTELIO.SCADA.Remote3.Communication;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// A plant (device) of a location: leaf of the tree below its <see cref="plType"/>. Holds the
    /// plant configuration read at connect, the master data of the site database and the live
    /// samples of the charts. Base of the plant classes of each control type.
    /// </summary>
    public class plant : hierarchicalItem
    {
        /// <summary>
        /// Time window of the live charts; older samples are dropped.
        /// </summary>
        public static readonly TimeSpan TimeSpanSamples = TimeSpan.FromSeconds(60);

        private double? avail;
        private Config config;
        private string alias;

        public plant(plType plType, int id, CfgPlant plantCfg)
            : base(plType, id)
        {
            // The requests of the plant type ask each of its plants in turn.
            plType.ComCmdPlantParaOlTemp.Com.PlantIds.Add((byte)id);
            plType.ComCmdPlantStateCal.Com.PlantIds.Add((byte)id);
            plType.PlantVersActual.PlantIds.Add((byte)id);
            plType.PlantCfgActOnl.PlantIds.Add((byte)id);
            PlantCfg = plantCfg;
            ControlType = plantCfg.Code;
            Alias = plantCfg.Alias;
            RangeCfgPowerAct = new RangeCfg();
            RangeCfgRePw = new RangeCfg();
            Samples = new ObservCollRange<RtSample>();
            BusComDatNrLvChls = new BusComDatNr();
            BusComDatNrLvChls.PlantIds.Add((byte)id);
            BusComDatNrLvChls.Ready += BusComDatNrLvChlsReady;
            BusComDatNrLvChls.Ready += Location.ComReady;
            // The remote display polls while its window is open: once started, the request queues
            // itself again when ready.
            RemoteCtrDatNr = new RemoteCtrDatNr();
            RemoteCtrDatNr.PlantIds.Add((byte)id);
            RemoteCtrDatNr.Ready += Location.ComReady;
            // Its display rows announce no change: the request is announced after each reply, so
            // the rows bound through it are read anew.
            RemoteCtrDatNr.Ready += sender => OnPropertyChanged(nameof(RemoteCtrDatNr));
            RemoteCtrDirecNr = new RemoteCtrDirecNr();
            RemoteCtrDirecNr.PlantIds.Add((byte)id);
            DeviceEvents = new ObservCollRange<DeviceEvent>();
            DeviceEventsPrev = new ObservCollRange<DeviceEvent>();
            EventStatistics = new ObservCollRange<EventStatistic>();
            StatusInfoAdditionalDates = new ObservCollRange<StatusInfoAdditionalData>();
            DeviceParameterChanges = new ObservCollRange<DeviceParameterChange>();
            CmdParamEditExe = new RelayCommand(async param => await ParamEditExeAsync());
        }

        #region PROPERTIES

        /// <summary>
        /// Location at the root of the tree (plant - type - group - location).
        /// </summary>
        public LocationScada Location => Parent?.Parent?.Parent as LocationScada;

        public Communication SessionCtrl => Location?.SessionCtrl;

        public CfgPlant PlantCfg { get; }

        public ControlType ControlType { get; }

        /// <summary>
        /// Text of the tree node: the alias, else the plant id.
        /// </summary>
        public string Txt => string.IsNullOrEmpty(Alias) ? iId.ToString() : Alias;

        /// <summary>
        /// Type designation from the site database.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Alias of the plant configuration, replaced at connect by the site database's; the tree
        /// shows it (<see cref="Txt"/>).
        /// </summary>
        public string Alias
        {
            get { return alias; }
            set
            {
                alias = value;
                Desc = Txt;
            }
        }

        /// <summary>
        /// Date of commissioning from the site database.
        /// </summary>
        public DateTime? DateTimeCom { get; set; }

        /// <summary>
        /// Map position from the site database; null when it has none.
        /// </summary>
        public GeoPos pstrGeoPos { get; set; }

        /// <summary>
        /// Availability of the period selected for the group (day, week, month or year).
        /// </summary>
        public double? Avail
        {
            get { return avail; }
            set
            {
                avail = value;
                OnPropertyChanged(nameof(Avail));
            }
        }

        /// <summary>
        /// Configuration bits read with PlantCfgActOnl; null until read.
        /// </summary>
        public Config Config
        {
            get { return config; }
            set
            {
                config = value;
                OnPropertyChanged(nameof(Config));
            }
        }

        public int PowerActiveMax { get; protected set; }

        public RangeCfg RangeCfgPowerAct { get; }

        public RangeCfg RangeCfgRePw { get; }

        /// <summary>
        /// Live samples of the plant's chart (bus values in BusIts order).
        /// </summary>
        public ObservCollRange<RtSample> Samples { get; }

        /// <summary>
        /// Bus request of the live channels tab; runs while that tab is visible.
        /// </summary>
        public BusComDatNr BusComDatNrLvChls { get; }

        /// <summary>
        /// Request of the remote display (display rows and keys) of the plant.
        /// </summary>
        public RemoteCtrDatNr RemoteCtrDatNr { get; }

        /// <summary>
        /// Request of a direct entry (service code, menu id) on the remote display of the plant.
        /// </summary>
        public RemoteCtrDirecNr RemoteCtrDirecNr { get; }

        /// <summary>
        /// Real-time events of the plant, newest first (filled by the location's event loop).
        /// </summary>
        public ObservCollRange<DeviceEvent> DeviceEvents { get; }

        /// <summary>
        /// Previous events of the plant, as last read by <see cref="ReadEventsPrevAsync"/>.
        /// </summary>
        public ObservCollRange<DeviceEvent> DeviceEventsPrev { get; }

        /// <summary>
        /// Event statistic of the plant, as last read by <see cref="ReadEventStatisticsAsync"/>.
        /// </summary>
        public ObservCollRange<EventStatistic> EventStatistics { get; }

        /// <summary>
        /// Status and information events of the plant with their additional values, as last read
        /// by <see cref="ReadStatusInfoAdditionalDatesAsync"/>.
        /// </summary>
        public ObservCollRange<StatusInfoAdditionalData> StatusInfoAdditionalDates { get; }

        /// <summary>
        /// Parameters of the plant, as last read by <see cref="ReadParametersAsync"/>.
        /// </summary>
        public ObservCollRange<DeviceParameterChange> DeviceParameterChanges { get; }

        /// <summary>
        /// Parameter selected for editing.
        /// </summary>
        public DeviceParameterChange DeviceParameterChangeSel { get; set; }

        /// <summary>
        /// Copy of the selected parameter that the edit dialog changes.
        /// </summary>
        public DeviceParameterChange DeviceParameterChangeEdit { get; private set; }

        public RelayCommand CmdParamEditExe { get; }

        #endregion PROPERTIES

        #region FUNCTIONS

        /// <summary>
        /// Sets the chart ranges of active and reactive power: 0 (or -max for plants that can
        /// consume power) to max, the reactive power symmetric at half of it; lines per
        /// <see cref="Data.dataApp.lCNT_LINES"/>, the step rounded to a multiple of stepMin.
        /// </summary>
        public void SetRangeCfgs(double max, bool canConsumePower, double stepMin = 1.0)
        {
            RangeCfgPowerAct.Minimum = canConsumePower ? -max : 0;
            RangeCfgPowerAct.Maximum = max;
            RangeCfgPowerAct.Step = GetStep(RangeCfgPowerAct.Maximum - RangeCfgPowerAct.Minimum, stepMin);
            RangeCfgRePw.Minimum = -max / 2;
            RangeCfgRePw.Maximum = max / 2;
            RangeCfgRePw.Step = GetStep(max, stepMin);
        }

        private static double GetStep(double span, double stepMin)
        {
            var step = span / Data.dataApp.lCNT_LINES;
            return stepMin > 0 ? Math.Max(stepMin, Math.Round(step / stepMin) * stepMin) : step;
        }

        /// <summary>
        /// Adds a sample (stamped now when it has no time) and drops the ones older than
        /// <see cref="TimeSpanSamples"/>; the caller announces the change.
        /// </summary>
        public void AddSample(RtSample sample)
        {
            sample.DateTime ??= DateTime.Now;
            Samples.Add(sample);
            foreach (var old in Samples.Where(item => item.DateTime < sample.DateTime - TimeSpanSamples).ToList())
            {
                Samples.Remove(old);
            }
        }

        /// <summary>
        /// Adds a measurement to a chart's samples, drops the ones older than
        /// <see cref="TimeSpanSamples"/> and announces the change.
        /// </summary>
        public void AddSample(RemoteCom.Dto.TimeBased sample, ObservCollRange<RemoteCom.Dto.TimeBased> samples)
        {
            sample.DateTime ??= DateTime.Now;
            var dateTimeMin = sample.DateTime - TimeSpanSamples;
            var samplesKept = samples.Where(item => item.DateTime >= dateTimeMin).ToList();
            samplesKept.Add(sample);
            samples.Replace(samplesKept);
        }

        /// <summary>
        /// Live channels: the values of the keys asked go to the channels of the selected chart
        /// configuration and, as one sample, to the live chart; the next request asks the keys the
        /// configuration has then.
        /// </summary>
        private void BusComDatNrLvChlsReady(Com sender)
        {
            var dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;
            var liveChs = dataApp.MgmtCfgLiveCh.CfgChartLiveChSel?.LiveChs;
            var busIts = BusComDatNrLvChls.BusIts;

            if (liveChs != null && sender.ProcessErrCode == null && busIts.Count > 0)
            {
                var values = liveChs.Select(liveCh => busIts.FirstOrDefault(busIt => liveCh.wKey != null && busIt.Key == liveCh.wKey.Value)).Select((busIt, idx) =>
                {
                    liveChs[idx].oIsKeySetAtPlant = busIt != null;
                    liveChs[idx].Value = busIt?.dValue;
                    return busIt?.dValue;
                }).ToList();

                var samples = dataApp.MgmtLiveCh.Samples;
                var dateTimeNow = DateTime.Now;
                samples.Add(new Sample(dateTimeNow, values));
                foreach (var sample in samples.Where(item => item.DateTime < dateTimeNow - TimeSpanSamples).ToList())
                {
                    samples.Remove(sample);
                }
                samples.OnCollectionChangedExpl();
            }

            busIts.Clear();
            if (liveChs != null)
            {
                busIts.AddRange(liveChs.Where(liveCh => liveCh.wKey != null).Select(liveCh => new BusItem { Key = liveCh.wKey.Value }));
            }
        }

        /// <summary>
        /// Event of the plant with its status and information as numbers and texts of the plant's
        /// control type.
        /// </summary>
        public DeviceEvent ToDeviceEvent(RemoteCom.Dto.Event @event)
        {
            var dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;
            var deviceEvent = new DeviceEvent(@event);
            if (@event.StatusMain is ushort statusMain)
            {
                deviceEvent.Status = $"{statusMain}/{@event.StatusAdditional}";
                deviceEvent.StatusText = dataApp.ReadEventText(ControlType, evtType.Status, statusMain, @event.StatusAdditional);
                deviceEvent.StatusTimeKey = dataApp.ReadStatusTimeKey(ControlType, statusMain, @event.StatusAdditional ?? 0);
            }
            if (@event.InfoMain is ushort infoMain)
            {
                deviceEvent.Information = $"{infoMain}/{@event.InfoAdditional}";
                deviceEvent.InformationText = dataApp.ReadEventText(ControlType, evtType.Info, infoMain, @event.InfoAdditional);
            }
            return deviceEvent;
        }

        /// <summary>
        /// Reads the stored events of the plant from the server.
        /// </summary>
        public async Task ReadEventsPrevAsync()
        {
            await SessionCtrl.RunActionAsync(async () =>
            {
                var events = await Reader.ReadBlocksAsync(range => SessionCtrl.AcquireEventsAsync(range, (byte)iId));
                DeviceEventsPrev.Replace(events.Select(ToDeviceEvent));
            });
        }

        /// <summary>
        /// Reads the event statistic of the plant for the kind and date chosen at its plant type
        /// (<see cref="plType.ReqEvtStats"/>): status or information, of the month or the year.
        /// </summary>
        public async Task ReadEventStatisticsAsync()
        {
            var reqEvtStats = ((plType)Parent).ReqEvtStats;
            var isStatus = reqEvtStats.Type == ReqEvtStats.type.StatusMonth || reqEvtStats.Type == ReqEvtStats.type.StatusYear;
            var isYear = reqEvtStats.Type == ReqEvtStats.type.StatusYear || reqEvtStats.Type == ReqEvtStats.type.InfoYear;
            var dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;
            await SessionCtrl.RunActionAsync(async () =>
            {
                // 009 asks the month's statistic (action 143 or 145, as PlantStateCal) under Intervals.Day.
                var eventStatistics = await Reader.ReadBlocksAsync(range => SessionCtrl.AcquireEventStatisticAsync(range, (byte)iId,
                    isStatus ? RemoteCom.Dto.EventType.TURB : RemoteCom.Dto.EventType.TOWLUM, isYear ? RemoteCom.Service.Intervals.Year : RemoteCom.Service.Intervals.Day, reqEvtStats.DateTime));
                EventStatistics.Replace(eventStatistics.Select(item => new EventStatistic(item)
                {
                    TextEvent = dataApp.ReadEventText(ControlType, isStatus ? evtType.Status : evtType.Info, item.EventMain, item.EventAdditional),
                    StatusTimeKey = isStatus ? dataApp.ReadStatusTimeKey(ControlType, item.EventMain, item.EventAdditional) : null
                }));
            });
        }

        /// <summary>
        /// Reads the status and information events of the plant with their additional values,
        /// described by the meta data synchronised at connect.
        /// </summary>
        public async Task ReadStatusInfoAdditionalDatesAsync()
        {
            var metaDataInfoAdditional = (System.Windows.Application.Current as applicationRemote).DataApp.MetaDataSync.MetaDataInfoAdditional?.Data;
            await SessionCtrl.RunActionAsync(async () =>
            {
                var statusInfoAdditionalDates = await Reader.ReadBlocksAsync(range => SessionCtrl.AcquireStatusInfoAdditionalDatesAsync(range, (byte)iId));
                StatusInfoAdditionalDates.Replace(statusInfoAdditionalDates.Select(item => new StatusInfoAdditionalData(item, (byte)ControlType, metaDataInfoAdditional)));
            });
        }

        /// <summary>
        /// Reads the parameters of the plant from the server.
        /// </summary>
        public async Task ReadParametersAsync()
        {
            await SessionCtrl.RunActionAsync(async () =>
            {
                var parameters = await Reader.ReadBlocksAsync(range => SessionCtrl.AcquireParameterPlantAsync(range, (byte)iId));
                DeviceParameterChanges.Replace(parameters.Select(item => new DeviceParameterChange(item)));
            });
        }

        /// <summary>
        /// Opens the selected parameter for editing, if the user may set parameters.
        /// </summary>
        public void RunParamEditGet()
        {
            var location = Location;
            if (DeviceParameterChangeSel != null && (location.IsSetParameter || location.UserLevel <= AccessRightsLevel.PlantAdmin))
            {
                var parameter = DeviceParameterChangeSel.DeviceParameterChangeM;
                DeviceParameterChangeEdit = new DeviceParameterChange(new RemoteCom.Dto.ParameterPlant
                {
                    IdDevice = parameter.IdDevice,
                    ControlType = parameter.ControlType,
                    Key = parameter.Key,
                    Value = parameter.Value,
                    IsValueSet = parameter.IsValueSet
                });
                var dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;
                dataApp.Dialog.Show(dataApp.GetTransl("Edit"), CmdParamEditExe, DeviceParameterChangeEdit);
            }
        }

        /// <summary>
        /// Writes the edited parameter value and reads the parameters back.
        /// </summary>
        private async Task ParamEditExeAsync()
        {
            if (Location.GetCanExecute(true))
            {
                var parameter = DeviceParameterChangeEdit.DeviceParameterChangeM;
                await SessionCtrl.RunActionAsync(() =>
                    Location.ExecuteAction(() => SessionCtrl.UpdateValueParameterAsync((byte)iId, parameter.Key, parameter.Value), "PLANTPAR", 136, new System.Collections.Generic.List<byte> { (byte)iId }));
                await ReadParametersAsync();
            }
        }

        #endregion FUNCTIONS
    }
}
