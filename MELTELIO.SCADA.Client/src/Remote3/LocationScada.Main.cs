using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.RemoteCom.Service;
using MELTELIO.SCADA.Util;
using Dto = MELTELIO.SCADA.RemoteCom.Dto;
using VM = MELTELIO.SCADA.Client.Remote3.ViewModel;
using ConTcpIp = MELTELIO.SCADA.Client.Remote3.ViewModel.ConTcpIp;
using Range = MELTELIO.SCADA.RemoteCom.Service.Range;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// A connected SCADA server: the plant tree below it, the rights and data read at connect
    /// (<see cref="ProcessConnect"/>), the polling reads of its tabs (each runs while its tab flag
    /// of <see cref="dataApp"/> and the selection hold), the legacy-protocol requests and the
    /// file transfers.
    /// </summary>
    public partial class LocationScada
    {
        public delegate void ErrorMsgEventHandler();

        public delegate void IfaceEventHandler();

        /// <summary>
        /// Raised when <see cref="IsErrMsg"/> was read anew.
        /// </summary>
        public event ErrorMsgEventHandler ErrorMsg;

        /// <summary>
        /// Raised when <see cref="IfaceWecAggSample"/> was read anew.
        /// </summary>
        public event IfaceEventHandler Iface;

        /// <summary>
        /// Pause of the polling reads of the tabs.
        /// </summary>
        public const int MilliSecsRead = 1000;

        /// <summary>
        /// Pause of the reads of lists that change seldom (logs, schedules).
        /// </summary>
        public const int MilliSecsReadList = 5000;

        private readonly LockRead lockReadOverviewScada = new LockRead();
        private readonly LockRead lockReadAvailabilities = new LockRead();
        private readonly LockRead lockReadEventsScada = new LockRead();
        private readonly LockRead lockReadProgramLogs = new LockRead();
        private readonly LockRead lockReadMessages = new LockRead();
        private readonly LockRead lockReadUps = new LockRead();
        private readonly LockRead lockReadGps = new LockRead();
        private readonly LockRead lockReadNavigationLightCtrl = new LockRead();
        private readonly LockRead lockReadNavigationLights = new LockRead();
        private readonly LockRead lockReadBnkStates = new LockRead();
        private readonly LockRead lockReadUserAdministration = new LockRead();
        private readonly LockRead lockReadScheduleWecCtrl = new LockRead();
        private readonly LockRead lockReadScheduleSetpoint = new LockRead();
        private readonly LockRead lockReadControlLog = new LockRead();
        private readonly LockRead lockReadDeviceParameterChanges = new LockRead();
        private readonly LockRead lockReadBatProtection = new LockRead();

        private readonly Queue<fileTransferIt> fileTransfersPending = new Queue<fileTransferIt>();
        private fileTransferIt fileTransferItCurrent;
        private Com comFileTransferCurrent;

        private IEnumerable<Dto.CfgIec61400> cfgsIec61400;
        private VM.NavigationLightCtrl navigationLightCtrl;
        private HazardManualMode hazardManualMode;
        private ConsumeSetPlantMode consumeSetPlantMode;
        private List<User> authsUserDos;
        private locCtrlParams locCtrlParamsRead;
        private List<byte> idsWecBatProt;
        private bool isVisible;
        private GeoPos geoPos;
        private Dto.CfgTimeChange cfgTimeChange;

        public LocationScada(int id, ConTcpIp connection)
            : base(id, connection)
        {
            PlantCfgs = new List<Dto.CfgPlant>();
            DictPlants = new Dictionary<byte, plant>();
            DictReportProcesses = new Dictionary<byte, List<Process>>();
            CtrlTypeParaCfgsVersions = new Dictionary<ControlType, Version>();
            DlInstDat = new Dictionary<Interval, List<dlInstance>>();
            DlInstHistDat = new Dictionary<Interval, List<dlInstance>>();
            DlInstCurrDat = new List<dlInstance>();
            pstrFileTransferSel = new fileTransferSel();
            PathsDirectoryUl = new List<string>();
            FileTransferIts = new ObservableCollection<fileTransferIt>();

            AvailabilitiesCurrent = new ObservCollRange<plantItem>();
            EventsScada = new ObservCollRange<VM.EventScada>();
            ProgramLogs = new ObservCollRange<Dto.ProgramLog>();
            Messages = new ObservCollRange<Dto.Message>();
            MsgTxSettings = new ObservCollRange<Dto.MsgTxSetting>();
            BusSystems = new ObservCollRange<Dto.BusSystem>();
            NavigationLights = new ObservCollRange<VM.NavigationLight>();
            BnkStates = new ObservCollRange<Dto.BnkState>();
            LoginLogs = new ObservCollRange<Dto.LoginLog>();
            ScheduleWecCtrlItems = new ObservCollRange<VM.ScheduleWecCtrlItem>();
            ScheduleSetpoints = new ObservCollRange<Dto.ScheduleSetpoint>();
            ControlLogItems = new ObservCollRange<VM.ControlLogItem>();
            DeviceParameterChanges = new ObservCollRange<VM.DeviceParameterChange>();
            CfgsDeviceEventCtrl = new ObservCollRange<VM.CfgDeviceEventCtrl>();
            CfgItemsBatProt = new ObservCollRange<VM.CfgItemBatProt>();
            DeviceUpdates = new ObservCollRange<VM.DeviceUpdate>();

            // Legacy requests that poll while their tab is shown: each one queues itself again
            // once it is ready (ComReady).
            RtuCtrGetValue = new RtuCtrGetValue();
            RtuCtrGetParam = new RtuCtrGetParam();
            CtrParaGetConf = new CtrParaGetConf();
            ConsumeGetGroupArray = new ConsumeGetGroupArray();
            CtrFarmGetValue = new CtrFarmGetValue();
            CtrFarmGetSate = new CtrFarmGetSate();
            CtrFarmGetPara = new CtrFarmGetPara();
            CtrFarmSetPara = new CtrFarmSetPara();
            CtrFarmGetPara2 = new CtrFarmGetPara2();
            CtrFarmSetPara2 = new CtrFarmSetPara2();
            // Each poll of the groups reads the selected group: its values and parameters, its
            // plants and its time slots.
            ConsumeGetGroupArray.Ready += ConsumeGetGroupArrayReady;
            RtuCtrGetValue.Ready += sender =>
            {
                if (sender.ProcessErrCode == null)
                {
                    RtuCtrlOpVals = new VM.RtuCtrlOpVals(RtuCtrGetValue.RtuCtrlOpVals);
                }
            };
            RtuCtrGetParam.Ready += sender =>
            {
                if (sender.ProcessErrCode == null)
                {
                    RtuCtrlIfParam = RtuCtrGetParam.RtuCtrlIfParam;
                }
            };
            CtrParaGetConf.Ready += CtrParaGetConfReady;
            // The farm control tab (locCtrl) shows what the polls read into their requests: each
            // reply announces them anew, the parameters as a copy.
            CtrFarmGetSate.Ready += sender => OnPropertyChanged(nameof(CtrFarmGetSate));
            CtrFarmGetValue.Ready += sender => OnPropertyChanged(nameof(CtrFarmGetValue));
            CtrFarmGetPara.Ready += sender => LocCtrlParams = (locCtrlParams)CtrFarmGetPara.LocCtrlParams?.Clone();
            foreach (var com in new Com[] { RtuCtrGetValue, RtuCtrGetParam, CtrParaGetConf, ConsumeGetGroupArray, CtrFarmGetValue, CtrFarmGetSate, CtrFarmGetPara, CtrFarmGetPara2 })
            {
                com.Ready += ComReady;
            }

            CmdUploadFile = new RelayCommand(async param => await ExecuteEntryAsync(() => SessionCtrl.UpdloadFileAsync(pstrFileTransferSel.UlFilePath, pstrFileTransferSel.UlDirectoryPath, isOverwrite: IsOverwrite), "REMOTE_COM", IsOverwrite ? (byte)57 : (byte)87), param => !string.IsNullOrEmpty(pstrFileTransferSel.UlFilePath));
            CmdUploadUserLstGet = new RelayCommand(param => UploadUserLstGet());
            CmdExecuteDeviceUpdate = new RelayCommand(async param => await ExecuteDeviceUpdateAsync(param as Tuple<byte, Dto.UpdateType, RelayCommand>), param => param is Tuple<byte, Dto.UpdateType, RelayCommand>);
            CmdEditSetpointSetCtrlDeviceGet = new RelayCommand(param => EditSetpointSetCtrlDeviceGet(), param => SetpointSetSelected != null);
            CmdEditSetpointSetCtrlDeviceExe = new RelayCommand(async param => await ExecuteEntryAsync(() => SessionCtrl.CreateSetpointSetCtrlDeviceAsync(SetpointSetEdit.SetpointSetCtrlDeviceVal), "CTRPARA", 0x37));
            CmdScheduleSetpointAdd = new RelayCommand(async param => await ExecuteEntryAsync(() => SessionCtrl.CreateScheduleSetpointsAsync(ScheduleSetpointAdd), "CTRPARA", 0x38), param => ScheduleSetpointAdd?.DateTime != null);
            CmdScheduleSetpointDelete = new RelayCommand(async param => await ExecuteEntryAsync(() => SessionCtrl.DeleteScheduleSetpointsAsync(((Dto.ScheduleSetpoint)param).IdPlant, ((Dto.ScheduleSetpoint)param).Idx), "CTRPARA", 0x38), param => param is Dto.ScheduleSetpoint);
            CmdEditGetParamPlantPowerMgmt = new RelayCommand(param => EditGetParamPlantPowerMgmt(), param => PlantPowerMgmtSel != null);
            CmdEditExeParamPlantPowerMgmt = new RelayCommand(param => EditExeParamPlantPowerMgmt());
            CmdEditGetParamGroupPowerMgmt = new RelayCommand(param => EditGetParamGroupPowerMgmt(), param => ParamGroupPowerMgmt != null && IdGroupPowerMgmtSel != null);
            CmdEditExeParamGroupPowerMgmt = new RelayCommand(param => EditExeParamGroupPowerMgmt());
            CmdPowerMgmtTimeSlotCreateGet = new RelayCommand(param => PowerMgmtTimeSlotCreateGet(), param => IdGroupPowerMgmtSel != null);
            CmdPowerMgmtTimeSlotCreateExe = new RelayCommand(async param => await ExecuteEntryAsync(() => SessionCtrl.CreatePowerMgmtTimeSlotsAsync(powerMgmtTimeSlotCreate.PowerMgmtTimeSlotM), "CONSUME", (byte)DevicePncId.CONSUME));
            CmdEditGetLocCtrlParams = new RelayCommand(param => EditGetLocCtrl(false), param => IsEditable && LocCtrlParams != null);
            CmdEditGetLocCtrlSetValPresettings = new RelayCommand(param => EditGetLocCtrl(true), param => IsSetValuePresettings && CtrFarmGetPara.LocCtrlSetValPresettings != null);
            CmdEditExeLocCtrlParams = new RelayCommand(param => EditExeLocCtrlParams());
            CmdLogoutUser = new RelayCommand(async param => { var address = LoginLogSel.Address; await ExecuteEntryAsync(() => SessionCtrl.LogoutUser(address), "REMOTE_COM", 93); }, param => LoginLogSel != null);
            CmdNavLightManTestGet = new RelayCommand(param => NavLightManTestGet());
            CmdNavLightManTestExe = new RelayCommand(param => { if (GetCanExecute(true)) { ExecuteAction(hazardManualMode); } });
            CmdPowerMgmtTimeSlotDelete = new RelayCommand(async param => await ExecuteEntryAsync(() => SessionCtrl.DeletePowerMgmtTimeSlotsAsync(((VM.PowerMgmtTimeSlot)param).PowerMgmtTimeSlotM), "CONSUME", (byte)DevicePncId.CONSUME), param => param is VM.PowerMgmtTimeSlot);
            IdsGroupPowerMgmt = new ObservCollRange<byte>();
            ParamsPlantPowerMgmt = new ObservCollRange<plantItem>();
            PowerMgmtTimeSlots = new ObservCollRange<VM.PowerMgmtTimeSlot>();
            SetpointsSetCtrlDevice = new ObservCollRange<VM.SetpointSetCtrlDevice>();
        }

        #region PROPERTIES connect

        /// <summary>
        /// The plant configurations read at connect.
        /// </summary>
        public List<Dto.CfgPlant> PlantCfgs { get; }

        /// <summary>
        /// The plants of the tree by plant id.
        /// </summary>
        public Dictionary<byte, plant> DictPlants { get; }

        public List<plant> Plants => DictPlants.Values.ToList();

        /// <summary>
        /// The plants with a map position.
        /// </summary>
        public List<plant> PlantsGeoPos => DictPlants.Values.Where(item => item.pstrGeoPos != null).ToList();

        /// <summary>
        /// Data-log processes of the reports by plant group or control type.
        /// </summary>
        public Dictionary<byte, List<Process>> DictReportProcesses { get; }

        /// <summary>
        /// Versions of the parameter configurations of the control types on the server.
        /// </summary>
        public Dictionary<ControlType, Version> CtrlTypeParaCfgsVersions { get; }

        public Version TrigLogVersion { get; set; }

        public bool IsUploadUser { get; set; }

        public bool IsStartStop { get; set; }

        public bool IsResetSoftware { get; set; }

        public bool IsSetParameter { get; set; }

        public bool IsSetParameterPower { get; set; }

        public bool IsSetPowerConsumptionMgmt { get; set; }

        public bool? IsStopGradientDefault { get; set; }

        public bool IsSetValuePresettings { get; set; }

        public Dto.PlantDevCtrlAuthority PlantDevCtrlAuthority { get; set; }

        /// <summary>
        /// Name of the farm control process shown in the control tab.
        /// </summary>
        public string LocCtrlName { get; set; }

        /// <summary>
        /// True when the farm control's parameters can be edited.
        /// </summary>
        public bool IsEditable { get; set; }

        /// <summary>
        /// True when the server has an interface process for the aggregate (<see cref="NameIface"/>).
        /// </summary>
        public bool HasIface { get; set; }

        public string NameIface { get; set; }

        public Dto.Notification Notification
        {
            get { return notification; }
            set
            {
                notification = value;
                OnPropertyChanged(nameof(Notification));
            }
        }

        public bool IsShowNotificaten { get; set; }

        /// <summary>
        /// The server has the notification (remote communication process).
        /// </summary>
        public bool CanAcquireNotification => SessionCtrl.IdsProcess.ContainsKey("REMOTE_COM");

        /// <summary>
        /// The server's universally unique identifier, read at connect (view UniversallyUniqueIdentifier).
        /// </summary>
        public string UniversallyUniqueIdentifier
        {
            get { return universallyUniqueIdentifier; }
            set { universallyUniqueIdentifier = value; OnPropertyChanged(nameof(UniversallyUniqueIdentifier)); }
        }

        /// <summary>
        /// The server's time synchronisation and summer/winter time switching, read at connect
        /// with its date/time (view locTimeChangeCfg on the date/time tab).
        /// </summary>
        public Dto.CfgTimeChange CfgTimeChange
        {
            get { return cfgTimeChange; }
            set { cfgTimeChange = value; OnPropertyChanged(nameof(CfgTimeChange)); }
        }

        /// <summary>
        /// Directories of the server that take uploads.
        /// </summary>
        public List<string> PathsDirectoryUl { get; }

        /// <summary>
        /// A password is asked before remote display keys are sent; nothing asks one here.
        /// </summary>
        public bool IsPwdCheckRequired { get; set; }

        #endregion PROPERTIES connect

        #region PROPERTIES access

        public bool IsAccessRtuCtrlIf => SessionCtrl.IdsProcess.ContainsKey("RTU");

        public bool IsAccessRtuType => SessionCtrl.IdsProcess.ContainsKey("RTU");

        public bool IsAccessDataRecord => SessionCtrl.IdsProcess.ContainsKey("RTU") && UserLevel <= AccessRightsLevel.Service;

        public bool IsAccessPowerMgmt => SessionCtrl.IdsProcess.ContainsKey("CONSUME");

        public bool IsAccessDeviceSoftwareChangesLatest => SessionCtrl.IdsProcess.ContainsKey("PLANTVERS");

        #endregion PROPERTIES access

        #region PROPERTIES selection

        /// <summary>
        /// The locations share contLoc, whose selected tab stays selected from one location to
        /// the next: a location that gets selected starts the reads of the tabs whose flags are
        /// on, as the flags' setters do. Deselected, its loops end (their conditions test
        /// isSelected) and its polling legacy requests stop.
        /// </summary>
        public override bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                OnPropertyChanged(nameof(IsSelected));

                var dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;
                RunPolling(RtuCtrGetValue, isSelected && dataApp.IsSelectedRtuCtrlIf && IsAccessRtuCtrlIf);
                RunPolling(RtuCtrGetParam, isSelected && dataApp.IsSelectedRtuCtrlIf && IsAccessRtuCtrlIf);
                RunPolling(CtrParaGetConf, isSelected && dataApp.IsSelectedCtrlDevice);
                RunPolling(ConsumeGetGroupArray, isSelected && dataApp.IsSelectedPowerMgmt && IsAccessPowerMgmt);
                if (!isSelected)
                {
                    return;
                }

                if (dataApp.IsSelectedRtuCtrlIf && IsAccessDataRecord)
                {
                    _ = SessionCtrl.RunActionAsync(async () => DateTimeRecord = await SessionCtrl.AcquireDateTimeRecordRtuAsync(), true, "", null);
                }
                if (dataApp.IsSelectedDeviceUpdate)
                {
                    _ = ReadDeviceUpdateAsync();
                }
                _ = ReadOverviewAsync(() => dataApp.IsSelectedLocOverv && isSelected);
                _ = ReadOverViewScadaAsync(() => dataApp.IsSelectedLocOverv && isSelected);
                _ = ReadAvailabilitiesAsync(() => dataApp.IsSelectedLocOverv && isSelected);
                _ = ReadEventsScadaAsync(() => dataApp.IsSelectedEventsScada && isSelected);
                _ = ReadCfgOpcAsync(() => dataApp.IsSelectedCfgServer && isSelected);
                _ = ReadCfgIec61400Async(() => dataApp.IsSelectedCfgServer && isSelected);
                _ = ReadProgramLogsAsync(() => dataApp.IsSelectedServer && isSelected);
                _ = ReadMessagesAsync(() => dataApp.IsSelectedMessages && isSelected);
                _ = ReadUploadFileAsync(() => dataApp.IsSelectedUploadFile && isSelected);
                _ = ReadBusAsync(() => dataApp.IsSelectedBus && isSelected);
                _ = ReadUpsAsync(() => dataApp.IsSelectedUps && isSelected);
                _ = ReadGpsAsync(() => dataApp.IsSelectedGps && isSelected);
                _ = ReadNavigationLightCtrlAsync(() => dataApp.IsSelectedNavLight && isSelected);
                _ = ReadNavigationLightsAsync(() => dataApp.IsSelectedNavLight && isSelected);
                _ = ReadBnkStatesAsync(() => dataApp.IsSelectedBnk && isSelected);
                _ = ReadUserAdministrationAsync(() => dataApp.IsSelectedUserAdministration && isSelected);
                _ = ReadScheduleWecCtrlAsync(() => dataApp.IsSelectedScheduleWecCtrl && isSelected);
                _ = ReadScheduleSetpointAsync(() => dataApp.IsSelectedScheduleSetpoint && isSelected);
                _ = ReadControlLogAsync(() => dataApp.IsSelectedControlLog && isSelected);
                _ = ReadDeviceParameterChangesAsync(() => dataApp.IsSelectedDeviceParameterChanges && isSelected);
                _ = ReadCfgDeviceEventCtrlAsync(() => dataApp.IsSelectedCfgDeviceEventCtrl && isSelected);
                _ = ReadBatProtectionAsync(() => dataApp.IsSelectedBatProtection && isSelected);
            }
        }

        #endregion PROPERTIES selection

        #region PROPERTIES map

        /// <summary>
        /// Map position of the location: the centre of its plants' positions.
        /// </summary>
        public GeoPos pstrGeoPos
        {
            get { return geoPos; }
            set
            {
                geoPos = value;
                OnPropertyChanged(nameof(pstrGeoPos));
            }
        }

        /// <summary>
        /// True while the location lies in the visible part of the map.
        /// </summary>
        public bool oIsVisible
        {
            get { return isVisible; }
            set
            {
                isVisible = value;
                OnPropertyChanged(nameof(oIsVisible));
            }
        }

        /// <summary>
        /// Aggregate of the WECs read from the interface process.
        /// </summary>
        public Dto.AggregationWec IfaceWecAggSample
        {
            get { return aggregationWec; }
            private set
            {
                aggregationWec = value;
                OnPropertyChanged(nameof(IfaceWecAggSample));
            }
        }

        /// <summary>
        /// Null: not yet known; true: a plant of the location reports an error message.
        /// </summary>
        public bool? IsErrMsg
        {
            get { return oIsErrMsg; }
            private set
            {
                oIsErrMsg = value;
                OnPropertyChanged(nameof(IsErrMsg));
            }
        }

        #endregion PROPERTIES map

        #region PROPERTIES tabs

        public Dto.Raid Raid
        {
            get { return raid; }
            private set { raid = value; OnPropertyChanged(nameof(Raid)); }
        }

        public Dto.Allocation Allocation
        {
            get { return allocation; }
            private set { allocation = value; OnPropertyChanged(nameof(Allocation)); }
        }

        /// <summary>
        /// Current availabilities of the plants (objData: <see cref="AvailabilityCurrent"/>).
        /// </summary>
        public ObservCollRange<plantItem> AvailabilitiesCurrent { get; }

        public ObservCollRange<VM.EventScada> EventsScada { get; }

        public VM.CfgOpc CfgOpc
        {
            get { return cfgOpc; }
            private set { cfgOpc = value; OnPropertyChanged(nameof(CfgOpc)); }
        }

        public IEnumerable<Dto.CfgIec61400> CfgsIec61400
        {
            get { return cfgsIec61400; }
            private set { cfgsIec61400 = value; OnPropertyChanged(nameof(CfgsIec61400)); }
        }

        public ObservCollRange<Dto.ProgramLog> ProgramLogs { get; }

        public ObservCollRange<Dto.Message> Messages { get; }

        public ObservCollRange<Dto.MsgTxSetting> MsgTxSettings { get; }

        public ObservCollRange<Dto.BusSystem> BusSystems { get; }

        public Dto.UpsOperatingValue Ups
        {
            get { return ups; }
            private set { ups = value; OnPropertyChanged(nameof(Ups)); }
        }

        public Dto.UpsVendor UpsVendor
        {
            get { return upsVendor; }
            private set { upsVendor = value; OnPropertyChanged(nameof(UpsVendor)); }
        }

        public Dto.Gps Gps
        {
            get { return gps; }
            private set { gps = value; OnPropertyChanged(nameof(Gps)); }
        }

        public VM.NavigationLightCtrl NavigationLightCtrl
        {
            get { return navigationLightCtrl; }
            private set { navigationLightCtrl = value; OnPropertyChanged(nameof(NavigationLightCtrl)); }
        }

        public ObservCollRange<VM.NavigationLight> NavigationLights { get; }

        public ObservCollRange<Dto.BnkState> BnkStates { get; }

        public ObservCollRange<Dto.LoginLog> LoginLogs { get; }

        public Dto.LoginLog LoginLogSel
        {
            get { return loginLogSel; }
            set { loginLogSel = value; OnPropertyChanged(nameof(LoginLogSel)); }
        }

        /// <summary>
        /// Users of the plant control's customer control (<see cref="PlantControlCustCtrList"/>).
        /// </summary>
        public List<User> AuthsUserDos
        {
            get { return authsUserDos; }
            private set { authsUserDos = value; OnPropertyChanged(nameof(AuthsUserDos)); }
        }

        public DateTime? DateTimeUsersLastUpdate
        {
            get { return dateTimeUsersLastUpdate; }
            private set { dateTimeUsersLastUpdate = value; OnPropertyChanged(nameof(DateTimeUsersLastUpdate)); }
        }

        /// <summary>
        /// WEC whose schedule is shown; null: none. Choosing one starts its read (again, after a
        /// read error ended it).
        /// </summary>
        public byte? IdWecScheduleWecCtrl
        {
            get { return idWecScheduleWecCtrl; }
            set
            {
                idWecScheduleWecCtrl = value;
                OnPropertyChanged(nameof(IdWecScheduleWecCtrl));
                _ = ReadScheduleWecCtrlAsync(() => (System.Windows.Application.Current as applicationRemote).DataApp.IsSelectedScheduleWecCtrl && isSelected);
            }
        }

        public ObservCollRange<VM.ScheduleWecCtrlItem> ScheduleWecCtrlItems { get; }

        /// <summary>
        /// Plant whose scheduled setpoints are shown; null: none.
        /// </summary>
        public byte? IdPlantScheduleSetpoint
        {
            get { return idPlantScheduleSetpoint; }
            set { idPlantScheduleSetpoint = value; OnPropertyChanged(nameof(IdPlantScheduleSetpoint)); ScheduleSetpointAdd = value is byte idPlant ? new Dto.ScheduleSetpoint { IdPlant = idPlant } : null; }
        }

        /// <summary>
        /// Scheduled setpoint to add, for the plant chosen (<see cref="IdPlantScheduleSetpoint"/>).
        /// </summary>
        public Dto.ScheduleSetpoint ScheduleSetpointAdd
        {
            get { return scheduleSetpointAdd; }
            private set { scheduleSetpointAdd = value; OnPropertyChanged(nameof(ScheduleSetpointAdd)); }
        }

        public ObservCollRange<Dto.ScheduleSetpoint> ScheduleSetpoints { get; }

        public ObservCollRange<VM.ControlLogItem> ControlLogItems { get; }

        public ObservCollRange<VM.DeviceParameterChange> DeviceParameterChanges { get; }

        public ObservCollRange<VM.CfgDeviceEventCtrl> CfgsDeviceEventCtrl { get; }

        /// <summary>
        /// WECs with a battery protection.
        /// </summary>
        public List<byte> IdsWecBatProt
        {
            get { return idsWecBatProt; }
            private set { idsWecBatProt = value; OnPropertyChanged(nameof(IdsWecBatProt)); }
        }

        public byte IdWecBatProtectionSel
        {
            get { return idWecBatProtectionSel; }
            set { idWecBatProtectionSel = value; OnPropertyChanged(nameof(IdWecBatProtectionSel)); }
        }

        public VM.CfgBatProt CfgBatProt
        {
            get { return cfgBatProt; }
            private set { cfgBatProt = value; OnPropertyChanged(nameof(CfgBatProt)); }
        }

        public ObservCollRange<VM.CfgItemBatProt> CfgItemsBatProt { get; }

        public ObservCollRange<VM.DeviceUpdate> DeviceUpdates { get; }

        public DateTime? DateTimeRecord
        {
            get { return dateTimeRecord; }
            set { dateTimeRecord = value; OnPropertyChanged(nameof(DateTimeRecord)); }
        }

        public VM.SetpointSetCtrlDevice SetpointSetSelected
        {
            get { return setpointSetSelected; }
            set { setpointSetSelected = value; OnPropertyChanged(nameof(SetpointSetSelected)); }
        }

        public VM.SetpointSetCtrlDevice SetpointSetEdit { get; private set; }

        /// <summary>
        /// Setpoints of the control devices with their configuration (one per configuration set).
        /// </summary>
        public ObservCollRange<VM.SetpointSetCtrlDevice> SetpointsSetCtrlDevice { get; }

        private VM.RtuCtrlOpVals rtuCtrlOpVals;

        /// <summary>
        /// Operating values of the RTU control interface, as last read.
        /// </summary>
        public VM.RtuCtrlOpVals RtuCtrlOpVals
        {
            get { return rtuCtrlOpVals; }
            set { rtuCtrlOpVals = value; OnPropertyChanged(nameof(RtuCtrlOpVals)); }
        }

        private RtuCtrlIfParam rtuCtrlIfParam;

        /// <summary>
        /// Parameters of the RTU control interface, as last read.
        /// </summary>
        public RtuCtrlIfParam RtuCtrlIfParam
        {
            get { return rtuCtrlIfParam; }
            set { rtuCtrlIfParam = value; OnPropertyChanged(nameof(RtuCtrlIfParam)); }
        }

        public ParamGroupPowerMgmt ParamGroupPowerMgmt
        {
            get { return paramGroupPowerMgmt; }
            set { paramGroupPowerMgmt = value; OnPropertyChanged(nameof(ParamGroupPowerMgmt)); }
        }

        /// <summary>
        /// Groups of the power management.
        /// </summary>
        public ObservCollRange<byte> IdsGroupPowerMgmt { get; }

        public byte? IdGroupPowerMgmtSel
        {
            get { return idGroupPowerMgmtSel; }
            set { idGroupPowerMgmtSel = value; OnPropertyChanged(nameof(IdGroupPowerMgmtSel)); }
        }

        public OpValsGroupPowerMgmt OpValsGroupPowerMgmt
        {
            get { return opValsGroupPowerMgmt; }
            private set { opValsGroupPowerMgmt = value; OnPropertyChanged(nameof(OpValsGroupPowerMgmt)); }
        }

        /// <summary>
        /// Plants of the selected group (objData: <see cref="PlantPowerMgmt"/>).
        /// </summary>
        public ObservCollRange<plantItem> ParamsPlantPowerMgmt { get; }

        public plantItem PlantPowerMgmtSel { get; set; }

        public ParamPlantPowerMgmt ParamPlantPowerMgmtEdit { get; private set; }

        public ParamGroupPowerMgmt ParamGroupPowerMgmtEdit { get; private set; }

        /// <summary>
        /// Parameters of the farm control as last read (a copy of <see cref="CtrFarmGetPara"/>'s).
        /// </summary>
        public locCtrlParams LocCtrlParams
        {
            get { return locCtrlParamsRead; }
            private set { locCtrlParamsRead = value; OnPropertyChanged(nameof(LocCtrlParams)); }
        }

        public ObservCollRange<VM.PowerMgmtTimeSlot> PowerMgmtTimeSlots { get; }

        public bool IsOverwrite
        {
            get { return oIsOverwrite; }
            set { oIsOverwrite = value; OnPropertyChanged(nameof(IsOverwrite)); }
        }

        #endregion PROPERTIES tabs

        #region PROPERTIES legacy protocol

        public RtuCtrGetValue RtuCtrGetValue { get; }

        public RtuCtrGetParam RtuCtrGetParam { get; }

        public CtrParaGetConf CtrParaGetConf { get; }

        public ConsumeGetGroupArray ConsumeGetGroupArray { get; }

        public CtrFarmGetValue CtrFarmGetValue { get; }

        public CtrFarmGetSate CtrFarmGetSate { get; }

        public CtrFarmGetPara CtrFarmGetPara { get; }

        public CtrFarmGetPara2 CtrFarmGetPara2 { get; }

        #endregion PROPERTIES legacy protocol

        #region PROPERTIES file transfer

        /// <summary>
        /// Instances of the data files by interval.
        /// </summary>
        public Dictionary<Interval, List<dlInstance>> DlInstDat { get; }

        /// <summary>
        /// Instances of the historical files by interval.
        /// </summary>
        public Dictionary<Interval, List<dlInstance>> DlInstHistDat { get; }

        /// <summary>
        /// Instances of the current data files.
        /// </summary>
        public List<dlInstance> DlInstCurrDat { get; }

        public fileTransferSel pstrFileTransferSel { get; }

        /// <summary>
        /// The queued, running and ended file transfers.
        /// </summary>
        public ObservableCollection<fileTransferIt> FileTransferIts { get; }

        /// <summary>
        /// The file of the running download; closed by the session when the connection drops.
        /// </summary>
        public FileStream FStream { get; set; }

        #endregion PROPERTIES file transfer

        #region COMMANDS

        public RelayCommand CmdUploadFile { get; }

        public RelayCommand CmdUploadUserLstGet { get; }

        public RelayCommand CmdExecuteDeviceUpdate { get; }

        public RelayCommand CmdEditSetpointSetCtrlDeviceGet { get; }

        public RelayCommand CmdEditSetpointSetCtrlDeviceExe { get; }

        public RelayCommand CmdScheduleSetpointAdd { get; }

        public RelayCommand CmdScheduleSetpointDelete { get; }

        public RelayCommand CmdEditGetParamPlantPowerMgmt { get; }

        public RelayCommand CmdEditExeParamPlantPowerMgmt { get; }

        public RelayCommand CmdEditGetParamGroupPowerMgmt { get; }

        public RelayCommand CmdEditExeParamGroupPowerMgmt { get; }

        public RelayCommand CmdPowerMgmtTimeSlotCreateGet { get; }

        public RelayCommand CmdPowerMgmtTimeSlotCreateExe { get; }

        public RelayCommand CmdPowerMgmtTimeSlotDelete { get; }

        public RelayCommand CmdEditGetLocCtrlParams { get; }

        public RelayCommand CmdEditGetLocCtrlSetValPresettings { get; }

        public RelayCommand CmdEditExeLocCtrlParams { get; }

        public RelayCommand CmdNavLightManTestGet { get; }

        /// <summary>
        /// Logs the user of the selected login (<see cref="LoginLogSel"/>) out of the server.
        /// </summary>
        public RelayCommand CmdLogoutUser { get; }

        public RelayCommand CmdNavLightManTestExe { get; }

        #endregion COMMANDS

        #region FUNCTIONS legacy protocol

        /// <summary>
        /// Lets a polling legacy request run or stop; a runnable one that is idle is queued.
        /// </summary>
        private void RunPolling(Com com, bool isRunnable)
        {
            com.IsRunnable = isRunnable;
            if (com.IsRunnable && com.StateCom == Com.State.bReady)
            {
                SessionCtrl.EnqueueComInstance(com);
            }
        }

        /// <summary>
        /// Ready handler of the polling legacy requests: queues the request again after
        /// <see cref="MilliSecsRead"/> while it is runnable.
        /// </summary>
        public async void ComReady(Com sender)
        {
            if (sender.IsRunnable)
            {
                await Task.Delay(MilliSecsRead);

                if (sender.IsRunnable && sender.StateCom == Com.State.bReady)
                {
                    SessionCtrl.EnqueueComInstance(sender);
                }
            }
        }

        /// <summary>
        /// Runs a legacy control request once (see <see cref="Location.ExecuteAction{T}"/>); a run
        /// that failed (its error shown) leaves the request ready for the next command.
        /// </summary>
        public async Task ExecuteAction(Com com)
        {
            await SessionCtrl.RunActionAsync(() => ExecuteAction(() => SessionCtrl.RequestComAsync(com), com.ProcessClassName, com.ActionId, com.PlantIds, com.ProcessInstName));
            if (com.StateCom == Com.State.bReqPending)
            {
                com.Reset(Com.State.bReady);
            }
        }

        /// <summary>
        /// Bytes per block asked for file transfers: unlimited (the server's suggestion) unless
        /// the settings give a count of their own.
        /// </summary>
        public ushort GetReqByteCntPerBlock()
        {
            AppSetting settings = (System.Windows.Application.Current as applicationRemote).DataApp.Settings;
            return settings.UseSugByteCntPerBlock ? ushort.MaxValue : settings.ReqByteCntPerBlock;
        }

        #endregion FUNCTIONS legacy protocol

        #region FUNCTIONS reads

        private Task ReadLoopingAsync(Func<Task> read, Func<bool> isRequested, int millisecondsDelay, LockRead lockRead) =>
            SessionCtrl.RunActionAsync(() => Reader.ReadLoopingAsync(read, isRequested, millisecondsDelay, lockRead), false);

        private Task ReadOnceAsync(Func<Task> read, Func<bool> isRequested) =>
            isRequested() ? SessionCtrl.RunActionAsync(read) : Task.CompletedTask;

        /// <summary>
        /// Overview map: the WEC aggregate of the interface process.
        /// </summary>
        public Task ReadAggregationWecAsync(Func<bool> isRequested) =>
            ReadLoopingAsync(async () =>
            {
                if (HasIface)
                {
                    IfaceWecAggSample = await SessionCtrl.AcquireAggregationWecAsync(NameIface);
                    Iface?.Invoke();
                }
            }, isRequested, MilliSecsRead, lockReadAggregationWec);

        /// <summary>
        /// Overview tab: the WEC aggregate (with an interface process), RAID state and allocation
        /// of the server.
        /// </summary>
        public Task ReadOverViewScadaAsync(Func<bool> isRequested) =>
            ReadLoopingAsync(async () =>
            {
                if (HasIface)
                {
                    IfaceWecAggSample = await SessionCtrl.AcquireAggregationWecAsync(NameIface);
                }
                Raid = await SessionCtrl.AcquireRaidAsync();
                Allocation = await SessionCtrl.AcquireAllocationAsync();
            }, isRequested, MilliSecsRead, lockReadOverviewScada);

        /// <summary>
        /// Overview tab: current availabilities of the plants.
        /// </summary>
        public Task ReadAvailabilitiesAsync(Func<bool> isRequested) =>
            ReadLoopingAsync(async () =>
            {
                var plants = Plants;
                var availabilities = await SessionCtrl.AcquireAvailabilitiesCurrent(plants.Select(item => (byte)item.iId));
                AvailabilitiesCurrent.Replace(plants.Zip(availabilities, (pl, avail) => new plantItem((byte)pl.iId, pl.Txt, avail)));
            }, isRequested, MilliSecsReadList, lockReadAvailabilities);

        public Task ReadEventsScadaAsync(Func<bool> isRequested) =>
            ReadLoopingAsync(async () =>
                EventsScada.Replace((await Reader.ReadBlocksAsync(SessionCtrl.AcquireEventsScadaAsync)).Select(item => new VM.EventScada(item))),
                isRequested, MilliSecsReadList, lockReadEventsScada);

        public Task ReadCfgOpcAsync(Func<bool> isRequested) =>
            ReadOnceAsync(async () => CfgOpc = new VM.CfgOpc(await SessionCtrl.AcquireCfgOpcAsync()), isRequested);

        public Task ReadCfgIec61400Async(Func<bool> isRequested) =>
            ReadOnceAsync(async () => CfgsIec61400 = (await SessionCtrl.ReadCfgIec61400Async()).ToList(), isRequested);

        public Task ReadProgramLogsAsync(Func<bool> isRequested) =>
            ReadLoopingAsync(async () => ProgramLogs.Replace(await Reader.ReadBlocksAsync(SessionCtrl.AcquireProgramLogs)),
                isRequested, MilliSecsReadList, lockReadProgramLogs);

        public Task ReadMessagesAsync(Func<bool> isRequested) =>
            ReadLoopingAsync(async () =>
            {
                Messages.Replace(await Reader.ReadBlocksAsync(SessionCtrl.AcquireMessagesAsync, 1));
                MsgTxSettings.Replace(await SessionCtrl.AcquireMsgTxSettingsAsync());
            }, isRequested, MilliSecsReadList, lockReadMessages);

        /// <summary>
        /// Upload tab: preselects the first upload directory of the server.
        /// </summary>
        public Task ReadUploadFileAsync(Func<bool> isRequested)
        {
            if (isRequested() && pstrFileTransferSel.UlDirectoryPath == null)
            {
                pstrFileTransferSel.UlDirectoryPath = PathsDirectoryUl.FirstOrDefault();
            }
            return Task.CompletedTask;
        }

        public Task ReadBusAsync(Func<bool> isRequested) =>
            ReadLoopingAsync(async () => BusSystems.Replace(await SessionCtrl.AcquireBusSystemsAsync(VersionProtocol)),
                isRequested, MilliSecsRead, lockReadBus);

        public Task ReadUpsAsync(Func<bool> isRequested) =>
            ReadLoopingAsync(async () =>
            {
                UpsVendor ??= await SessionCtrl.AcquireUpsVendorAsync();
                Ups = await SessionCtrl.AcquireUpsOperatingValueAsync();
            }, isRequested, MilliSecsRead, lockReadUps);

        public Task ReadGpsAsync(Func<bool> isRequested) =>
            ReadLoopingAsync(async () => Gps = await SessionCtrl.AcquireGpsAsync(), isRequested, MilliSecsRead, lockReadGps);

        public Task ReadNavigationLightCtrlAsync(Func<bool> isRequested) =>
            ReadLoopingAsync(async () => NavigationLightCtrl = new VM.NavigationLightCtrl(await SessionCtrl.AcquireNavigationLightCtrl()),
                isRequested, MilliSecsRead, lockReadNavigationLightCtrl);

        public Task ReadNavigationLightsAsync(Func<bool> isRequested) =>
            ReadLoopingAsync(async () => NavigationLights.Replace((await Reader.ReadBlocksAsync(SessionCtrl.AcquireNavigationLights)).Select(item => new VM.NavigationLight(item))),
                isRequested, MilliSecsRead, lockReadNavigationLights);

        public Task ReadBnkStatesAsync(Func<bool> isRequested) =>
            ReadLoopingAsync(async () => BnkStates.Replace(await Reader.ReadBlocksAsync(SessionCtrl.AcquireBnkStatesAsync)),
                isRequested, MilliSecsReadList, lockReadBnkStates);

        /// <summary>
        /// User tab: the login log and the time of the last change of the users; with a plant
        /// control process, the users of its customer control (locDosUserAuths).
        /// </summary>
        public Task ReadUserAdministrationAsync(Func<bool> isRequested) =>
            ReadLoopingAsync(async () =>
            {
                LoginLogs.Replace(await SessionCtrl.ReadLoginLogAsync());
                DateTimeUsersLastUpdate = await SessionCtrl.AcquireDateTimeUsersLastUpdate();
                if (SessionCtrl.IdsProcess.ContainsKey("PLANTCTR"))
                {
                    var plantControlCustCtrList = new PlantControlCustCtrList();
                    await SessionCtrl.RequestComAsync(plantControlCustCtrList);
                    AuthsUserDos = plantControlCustCtrList.ProcessErrCode == null ? plantControlCustCtrList.AuthsUserDos : null;
                }
            }, isRequested, MilliSecsReadList, lockReadUserAdministration);

        /// <summary>
        /// Schedule of the selected WEC (<see cref="IdWecScheduleWecCtrl"/>).
        /// </summary>
        public Task ReadScheduleWecCtrlAsync(Func<bool> isRequested) =>
            ReadLoopingAsync(async () =>
            {
                if (IdWecScheduleWecCtrl is byte idWec)
                {
                    var isAccessService = UserLevel <= AccessRightsLevel.Service;
                    ScheduleWecCtrlItems.Replace((await Reader.ReadBlocksAsync(range => SessionCtrl.GetScheduleWecCtrlAsync(range, idWec))).Select(item => new VM.ScheduleWecCtrlItem(isAccessService, item)));
                }
            }, isRequested, MilliSecsReadList, lockReadScheduleWecCtrl);

        /// <summary>
        /// Scheduled setpoints of the selected plant (<see cref="IdPlantScheduleSetpoint"/>).
        /// </summary>
        public Task ReadScheduleSetpointAsync(Func<bool> isRequested) =>
            ReadLoopingAsync(async () =>
            {
                if (IdPlantScheduleSetpoint is byte idPlant)
                {
                    ScheduleSetpoints.Replace(await SessionCtrl.AcquireScheduleSetpointsAsync(idPlant));
                }
            }, isRequested, MilliSecsReadList, lockReadScheduleSetpoint);

        public Task ReadControlLogAsync(Func<bool> isRequested) =>
            ReadLoopingAsync(async () => ControlLogItems.Replace((await Reader.ReadBlocksAsync(SessionCtrl.ReadControlLogAsync)).Select(ToControlLogItem)),
                isRequested, MilliSecsReadList, lockReadControlLog);

        /// <summary>
        /// Control log entry with its texts: name, description and unit of its setpoint, its
        /// interface and the setpoint's value (with its enum text where it has one) from the control
        /// log definitions of <see cref="cfgScada"/>, keyed by id and the setpoint's control type;
        /// the plants' texts, the processes' names and the error's text.
        /// </summary>
        private VM.ControlLogItem ToControlLogItem(Dto.ControlLogItem item)
        {
            var cfgScada = (System.Windows.Application.Current as applicationRemote).DataApp.CfgScada;
            var key = Calculator.ToKey(item.IdSetpoint, item.ControlTypeSetpoint);
            var description = cfgScada.ControlLogDescriptions?.Data?.GetValueOrDefault(key);
            string TxtPlant(byte? id) => id is byte idPlant && DictPlants.TryGetValue(idPlant, out var pl) ? pl.Txt : id?.ToString();
            string NameProcess(byte? id) => SessionCtrl.IdsProcess.SelectMany(process => process.Value).Where(instance => instance.Value == id).Select(instance => instance.Key).FirstOrDefault();
            return new VM.ControlLogItem(item)
            {
                Name = description?.Name,
                Description = description?.Description,
                Unit = description?.Unit,
                Setpoint = TextBuilder.BuildTextSetpoint(cfgScada.ControlLogEnums, item.IdSetpoint, item.ControlTypeSetpoint, item.SetPoint),
                Interface = cfgScada.ControlLogInterfaces?.Data?.GetValueOrDefault(Calculator.ToKey(item.IdInterface, item.ControlTypeSetpoint))?.Name,
                PlantSource = TxtPlant(item.IdPlantSource),
                PlantCtrl = TxtPlant(item.IdPlantCtrl),
                ProcessSource = NameProcess(item.IdProcessSource),
                ProcessCtrl = NameProcess(item.IdProcessCtrl),
                Error = Converter.GetTxtProcErr(item.ErrorCode)
            };
        }

        public Task ReadDeviceParameterChangesAsync(Func<bool> isRequested) =>
            ReadLoopingAsync(async () => DeviceParameterChanges.Replace((await Reader.ReadBlocksAsync(SessionCtrl.AcquireParameterPlantChangeAsync)).Select(item => new VM.DeviceParameterChange(item))),
                isRequested, MilliSecsReadList, lockReadDeviceParameterChanges);

        public Task ReadCfgDeviceEventCtrlAsync(Func<bool> isRequested) =>
            ReadOnceAsync(async () => CfgsDeviceEventCtrl.Replace((await Reader.ReadBlocksAsync(SessionCtrl.AcquireCfgsDeviceEventCtrlAsync, 1)).Select(item => new VM.CfgDeviceEventCtrl(item))), isRequested);

        /// <summary>
        /// Battery protection tab: the WECs that have one, configuration and records of the
        /// selected WEC (<see cref="IdWecBatProtectionSel"/>).
        /// </summary>
        public Task ReadBatProtectionAsync(Func<bool> isRequested) =>
            ReadLoopingAsync(async () =>
            {
                IdsWecBatProt = await SessionCtrl.AcquireIdsWecBatProtAsync();
                if (IdsWecBatProt.Contains(IdWecBatProtectionSel))
                {
                    CfgBatProt = (await SessionCtrl.BatProtAsync(new List<byte> { IdWecBatProtectionSel })).Select(item => new VM.CfgBatProt(item)).FirstOrDefault();
                    CfgItemsBatProt.Replace((await Reader.ReadBlocksAsync(range => SessionCtrl.BatProtRecordAsync(range, IdWecBatProtectionSel, VersionProtocol))).Select(item => new VM.CfgItemBatProt(item)));
                }
            }, isRequested, MilliSecsReadList, lockReadBatProtection);

        public Task ReadDeviceUpdateAsync() =>
            SessionCtrl.RunActionAsync(async () => DeviceUpdates.Replace((await SessionCtrl.ReadDeviceUpdatesAsync()).Select(item => new VM.DeviceUpdate(item, this))));

        /// <summary>
        /// Keeps the session alive by reading the real-time events of the WECs: each new event goes
        /// to the top of its plant's <see cref="plant.DeviceEvents"/>; <see cref="IsErrMsg"/> tells
        /// whether any WEC reports an error message. Ends when the connection drops.
        /// </summary>
        public async Task ReadEventsRt()
        {
            var isConnected = true;

            while (isConnected)
            {
                isConnected = false;
                await SessionCtrl.RunActionAsync(async () =>
                {
                    var plantsWec = DictPlants.Values.Where(item => item is PlWec).ToList();
                    try
                    {
                        if (plantsWec.Count == 0)
                        {
                            await SessionCtrl.KeepAliveAsync();
                        }
                        else
                        {
                            var events = await SessionCtrl.AcquireEventsRtAsync(plantsWec.Select(item => (byte)item.iId));
                            for (int i = 0; i < events.Count && i < plantsWec.Count; i++)
                            {
                                var deviceEvents = plantsWec[i].DeviceEvents;
                                var eventLast = deviceEvents.FirstOrDefault()?.Event;
                                if (eventLast == null || eventLast.DateTime != events[i].DateTime || eventLast.StatusMain != events[i].StatusMain || eventLast.StatusAdditional != events[i].StatusAdditional)
                                {
                                    deviceEvents.Insert(0, plantsWec[i].ToDeviceEvent(events[i]));
                                }
                            }
                            IsErrMsg = events.Any(item => item.IsErrorMsg == true);
                        }
                    }
                    catch (ServiceException)
                    {
                        // The events could not be read: the session is kept alive all the same.
                        await SessionCtrl.KeepAliveAsync();
                    }
                    isConnected = true;
                }, false);

                if (isConnected)
                {
                    ErrorMsg?.Invoke();
                    await Task.Delay(MilliSecsRead);
                }
            }
        }

        #endregion FUNCTIONS reads

        #region FUNCTIONS commands

        /// <summary>
        /// Asks for the user list to upload (after a login as upload user).
        /// </summary>
        private void UploadUserLstGet()
        {
            var dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;
            pstrFileTransferSel.UlDirectoryPath ??= PathsDirectoryUl.FirstOrDefault();
            dataApp.Dialog.Show(dataApp.GetTransl("Upload user list"), CmdUploadFile, pstrFileTransferSel);
        }

        private async Task ExecuteDeviceUpdateAsync(Tuple<byte, Dto.UpdateType, RelayCommand> update)
        {
            if (GetCanExecute(true))
            {
                await SessionCtrl.RunActionAsync(async () =>
                {
                    await ExecuteAction(() => SessionCtrl.ExecuteDeviceUpdateAsync(update.Item1, update.Item2), "SPUPDATE", CommunicationProtocol.RequestIdExecuteManufacturerUpdate, new List<byte> { update.Item1 });
                    await ReadDeviceUpdateAsync();
                });
            }
        }

        /// <summary>
        /// Opens the selected setpoint of the control device for editing.
        /// </summary>
        private void EditSetpointSetCtrlDeviceGet()
        {
            var dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;
            SetpointSetEdit = new VM.SetpointSetCtrlDevice(SetpointSetSelected.SetpointSetCtrlDeviceVal, SetpointSetSelected.ConfigSetCtrlDevice, true);
            dataApp.Dialog.Show(dataApp.GetTransl("Edit"), CmdEditSetpointSetCtrlDeviceExe, SetpointSetEdit);
        }

        /// <summary>
        /// Uploads a file, sets a control device's setpoint, adds or deletes a scheduled setpoint or
        /// a time slot of the power management, or logs a user out, as an action of the location
        /// (action actionId of the process processClassName); the tab's read shows the result.
        /// </summary>
        private async Task ExecuteEntryAsync(Func<Task> action, string processClassName, byte actionId)
        {
            if (GetCanExecute(true))
            {
                await SessionCtrl.RunActionAsync(() => ExecuteAction(action, processClassName, actionId));
            }
        }

        /// <summary>
        /// Opens mode and manual power of the selected plant of the power management for editing.
        /// </summary>
        private void EditGetParamPlantPowerMgmt()
        {
            var dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;
            var plantPowerMgmt = PlantPowerMgmtSel.objData as PlantPowerMgmt;
            ParamPlantPowerMgmtEdit = new ParamPlantPowerMgmt { Mode = (byte)plantPowerMgmt.ModeOp, PowerManual = plantPowerMgmt.PowerWish };
            consumeSetPlantMode = new ConsumeSetPlantMode { ParamPlantPowerMgmt = ParamPlantPowerMgmtEdit };
            consumeSetPlantMode.PlantIds.Add(PlantPowerMgmtSel.bId);
            dataApp.Dialog.Show(dataApp.GetTransl("Edit"), CmdEditExeParamPlantPowerMgmt, ParamPlantPowerMgmtEdit);
        }

        private void EditExeParamPlantPowerMgmt()
        {
            if (GetCanExecute(true))
            {
                ExecuteAction(consumeSetPlantMode);
            }
        }

        /// <summary>
        /// Opens the parameters of the selected group of the power management for editing.
        /// </summary>
        private void EditGetParamGroupPowerMgmt()
        {
            var dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;
            ParamGroupPowerMgmtEdit = new ParamGroupPowerMgmt { PMax = ParamGroupPowerMgmt.PMax, HystPRel = ParamGroupPowerMgmt.HystPRel };
            dataApp.Dialog.Show(dataApp.GetTransl("Edit"), CmdEditExeParamGroupPowerMgmt, ParamGroupPowerMgmtEdit);
        }

        private void EditExeParamGroupPowerMgmt()
        {
            if (GetCanExecute(true) && IdGroupPowerMgmtSel is byte idGroup)
            {
                var consumeSetGroupInfo = new ConsumeSetGroupInfo { ParamGroupPowerMgmt = ParamGroupPowerMgmtEdit };
                consumeSetGroupInfo.PlantIds.Add(idGroup);
                ExecuteAction(consumeSetGroupInfo);
            }
        }

        /// <summary>
        /// Opens a new time slot of the selected group, after its last one, for editing.
        /// </summary>
        private void PowerMgmtTimeSlotCreateGet()
        {
            var dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;
            powerMgmtTimeSlotCreate = new VM.PowerMgmtTimeSlot(new Dto.PowerMgmtTimeSlot { IdGroup = IdGroupPowerMgmtSel.Value, Idx = (byte)PowerMgmtTimeSlots.Count, TimeStart = new Dto.Time { Hour = 0, Minute = 0 }, TimeEnd = new Dto.Time { Hour = 0, Minute = 0 }, Weekday = Dto.Weekday.Monday });
            dataApp.Dialog.Show(dataApp.GetTransl("Add"), CmdPowerMgmtTimeSlotCreateExe, powerMgmtTimeSlotCreate);
        }

        /// <summary>
        /// Opens a copy of the farm control's parameters, or of its set value presettings
        /// (isPresettings), for editing; OK sends both copies (CtrFarmSetPara).
        /// </summary>
        private void EditGetLocCtrl(bool isPresettings)
        {
            var dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;
            locCtrlParamsEdit = (locCtrlParams)LocCtrlParams?.Clone();
            var presettings = CtrFarmGetPara.LocCtrlSetValPresettings;
            locCtrlSetValPresettingsEdit = presettings == null ? null : new locCtrlSetValPresettings(presettings.Select(item => (LocCtrlSetValPresetting)item.Clone()).ToList());
            dataApp.Dialog.Show(dataApp.GetTransl("Edit"), CmdEditExeLocCtrlParams, isPresettings ? locCtrlSetValPresettingsEdit : locCtrlParamsEdit);
        }

        /// <summary>
        /// Points the farm control's requests at the FARMCTR instance that the server runs and
        /// ProcessConnect matched (as RtuCtrGetParam names "RTUCTRL1").
        /// </summary>
        public void SetInstanceFarmCtr(string nameInstance)
        {
            foreach (var com in new Com[] { CtrFarmGetSate, CtrFarmGetValue, CtrFarmGetPara, CtrFarmSetPara, CtrFarmGetPara2 })
            {
                com.ProcessInstName = nameInstance;
            }
        }

        private void EditExeLocCtrlParams()
        {
            if (GetCanExecute(true))
            {
                CtrFarmSetPara.LocCtrlParams = locCtrlParamsEdit;
                CtrFarmSetPara.LocCtrlSetValPresettings = locCtrlSetValPresettingsEdit?.ToList();
                ExecuteAction(CtrFarmSetPara);
            }
        }

        /// <summary>
        /// Opens a manual test of the navigation lights (cycles, masks, averages) for editing; OK
        /// sends it (HazardManualMode).
        /// </summary>
        private void NavLightManTestGet()
        {
            var dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;
            hazardManualMode = new HazardManualMode();
            dataApp.Dialog.Show(dataApp.GetTransl("Manual test"), CmdNavLightManTestExe, hazardManualMode.NavLightManTest);
        }

        /// <summary>
        /// With each poll of the control device configuration its setpoints are read; set and
        /// configuration go together by their position.
        /// </summary>
        private void CtrParaGetConfReady(Com sender)
        {
            if (sender.ProcessErrCode == null)
            {
                _ = SessionCtrl.RunActionAsync(async () =>
                {
                    var setpoints = await SessionCtrl.AcquireSetpointsSetCtrlDeviceAsync();
                    var idPlantSel = SetpointSetSelected?.SetpointSetCtrlDeviceVal.IdPlant;
                    SetpointsSetCtrlDevice.Replace(setpoints.Zip(CtrParaGetConf.ConfigSetsCtrlDevice, (setpoint, config) => new VM.SetpointSetCtrlDevice(setpoint, config)));
                    SetpointSetSelected = SetpointsSetCtrlDevice.FirstOrDefault(item => item.SetpointSetCtrlDeviceVal.IdPlant == idPlantSel);
                }, false);
            }
        }

        private void ConsumeGetGroupArrayReady(Com sender)
        {
            if (sender.ProcessErrCode == null)
            {
                IdsGroupPowerMgmt.Replace(ConsumeGetGroupArray.IdsGroup);
                if (IdGroupPowerMgmtSel == null || !IdsGroupPowerMgmt.Contains(IdGroupPowerMgmtSel.Value))
                {
                    IdGroupPowerMgmtSel = IdsGroupPowerMgmt.Cast<byte?>().FirstOrDefault();
                }
                if (IdGroupPowerMgmtSel is byte idGroup)
                {
                    _ = SessionCtrl.RunActionAsync(() => ReadGroupPowerMgmtAsync(idGroup), false);
                }
            }
        }

        /// <summary>
        /// Reads values and parameters, plants and time slots of a power management group.
        /// </summary>
        private async Task ReadGroupPowerMgmtAsync(byte idGroup)
        {
            var consumeGetGroupInfo = new ConsumeGetGroupInfo();
            consumeGetGroupInfo.PlantIds.Add(idGroup);
            await SessionCtrl.RequestComAsync(consumeGetGroupInfo);
            if (consumeGetGroupInfo.ProcessErrCode == null)
            {
                OpValsGroupPowerMgmt = consumeGetGroupInfo.OpValsGroupPowerMgmt;
                ParamGroupPowerMgmt = consumeGetGroupInfo.ParamGroupPowerMgmt;
            }

            var consumeGetGroupPlant = new ConsumeGetGroupPlant();
            consumeGetGroupPlant.PlantIds.Add(idGroup);
            await SessionCtrl.RequestComAsync(consumeGetGroupPlant);
            if (consumeGetGroupPlant.ProcessErrCode == null && consumeGetGroupPlant.IdsPlant.Count > 0)
            {
                // Each plant's reply is taken as it comes in (one request per plant).
                var plantsPowerMgmt = new List<plantItem>();
                var consumeGetPlant = new ConsumeGetPlant();
                consumeGetPlant.PlantIds.AddRange(consumeGetGroupPlant.IdsPlant);
                consumeGetPlant.ReportResult += sender =>
                {
                    if (sender.ProcessErrCode == null && DictPlants.TryGetValue(sender.CfmPlantId, out var pl))
                    {
                        plantsPowerMgmt.Add(new plantItem(sender.CfmPlantId, pl.Txt, consumeGetPlant.PlantPowerMgmt));
                    }
                };
                await SessionCtrl.RequestComAsync(consumeGetPlant);
                ParamsPlantPowerMgmt.Replace(plantsPowerMgmt);
            }

            PowerMgmtTimeSlots.Replace((await SessionCtrl.GetRemoteComPowerMgmtTimeSlotsAsync(new[] { idGroup })).Select(item => new VM.PowerMgmtTimeSlot(item)));
        }

        #endregion FUNCTIONS commands

        #region FUNCTIONS file transfer

        /// <summary>
        /// Queues a download; the queue runs one transfer after the other.
        /// </summary>
        public void AddFileTransfer(fileTransferIt fileTransferIt)
        {
            FileTransferIts.Add(fileTransferIt);
            fileTransfersPending.Enqueue(fileTransferIt);

            if (fileTransferItCurrent == null)
            {
                RunFileTransfersAsync();
            }
        }

        /// <summary>
        /// Takes a transfer out of the queue, or stops it when it runs.
        /// </summary>
        public void CancelFileTransferIt(fileTransferIt fileTransferIt)
        {
            if (fileTransferIt == fileTransferItCurrent && comFileTransferCurrent != null)
            {
                comFileTransferCurrent.oIsCanceled = true;
            }
            else
            {
                var pending = fileTransfersPending.Where(item => item != fileTransferIt).ToList();
                fileTransfersPending.Clear();
                pending.ForEach(fileTransfersPending.Enqueue);
            }
        }

        private async void RunFileTransfersAsync()
        {
            while (fileTransfersPending.Count > 0)
            {
                fileTransferItCurrent = fileTransfersPending.Dequeue();
                await SessionCtrl.RunActionAsync(() => DownloadAsync(fileTransferItCurrent));
                comFileTransferCurrent = null;
            }
            fileTransferItCurrent = null;
        }

        /// <summary>
        /// Downloads one file: the process negotiates the transfer (file name, block size), then
        /// the blocks are written to the download directory of the location.
        /// </summary>
        private async Task DownloadAsync(fileTransferIt fileTransferIt)
        {
            var dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;
            var fileTransfer = fileTransferIt.pstrFileTransfer;
            fileTransfer.ReqByteCntPerBlock = GetReqByteCntPerBlock();

            var fileTransferProc = new FileTransferProc(fileTransferIt.process.ClassName) { ProcessInstName = fileTransferIt.process.InstanceName };
            fileTransferProc.SetFileTransfer(fileTransfer);
            comFileTransferCurrent = fileTransferProc;
            await SessionCtrl.RequestComAsync(fileTransferProc);

            if (fileTransferProc.ProcessErrCode != null || fileTransferProc.oIsCanceled)
            {
                fileTransferIt.ProcessErrCode = fileTransferProc.ProcessErrCode;
                return;
            }

            // The file keeps the name it has on the server (else the name of its period), below
            // the location's and the period's directories.
            var pathDirectory = dataApp.Settings.DlDestFileDir + dataApp.GetDownloadPathLocation(iId) + dataApp.GetDownloadPathDate(fileTransfer.Interval, fileTransfer.DateTimeFile);
            var fileName = Path.GetFileName(fileTransfer.Path?.Replace('/', Path.DirectorySeparatorChar));
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = dataApp.GetDownloadFileName(fileTransfer.Interval, fileTransfer.DateTimeFile) ?? fileTransfer.File.ToString();
            }
            Directory.CreateDirectory(pathDirectory);
            // Current data (IsDeleteBeforDownload) replaces the file it finds, even one that is appended to.
            var isAppend = !fileTransferIt.IsDeleteBeforDownload && dataApp.CfgScada.DlFileAppend.TryGetValue(fileTransferIt.process.InstanceName, out var files) && files.ContainsKey(fileTransfer.File);

            using (FStream = new FileStream(Path.Combine(pathDirectory, fileName), isAppend ? FileMode.OpenOrCreate : FileMode.Create))
            {
                fileTransferProc.FileTransfer.FStream = FStream;
                var fileTransferFile = new FileTransferFile();
                fileTransferFile.SetFileTransfer(fileTransferProc.FileTransfer);
                fileTransferFile.ReportCntBytesTransf += cntBytes =>
                {
                    fileTransferIt.CntBytesTranf = cntBytes;
                    if (fileTransferProc.FileTransfer.FileByteCnt is uint cntBytesFile && cntBytesFile > 0)
                    {
                        fileTransferIt.Progress = 100.0 * cntBytes / cntBytesFile;
                    }
                };
                comFileTransferCurrent = fileTransferFile;
                await SessionCtrl.RequestComAsync(fileTransferFile);
                fileTransferIt.ProcessErrCode = fileTransferFile.ProcessErrCode;
            }
            FStream = null;
        }

        #endregion FUNCTIONS file transfer
    }
}
