using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using MELTELIO.SCADA.ClientEssp;
using MELTELIO.SCADA.ClientEssp.Siam;
using MELTELIO.SCADA.Commons.Cryptography;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Commons.ScadaPki;
using MELTELIO.SCADA.Hardlock;
using MELTELIO.SCADA.Model;
using MELTELIO.SCADA.Remote3;
using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.Util;
using MELTELIO.SCADA.ViewModel;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using JsonSerializer = System.Text.Json.JsonSerializer;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    /// <summary>
    /// Main part of the application's data context: construction, start (<see cref="Init"/>),
    /// the commands of the main window and the user login.
    /// </summary>
    public partial class dataApp : DataContext
    {
        #region Constants

        /// <summary>
        /// Extension of the files of location groups in the local app directory.
        /// </summary>
        public const string EXTENSION_FILE_GROUP_LOCATION = "grp";

        /// <summary>
        /// Count of the grid lines of a chart axis.
        /// </summary>
        public const long lCNT_LINES = 10;

        /// <summary>
        /// Colours of the chart series and live channels without an own colour.
        /// </summary>
        public static readonly Color[] COLORS = new Color[]
        {
            Colors.Blue, Colors.Red, Colors.Green, Colors.Orange, Colors.Purple, Colors.Brown, Colors.Magenta, Colors.DarkCyan,
            Colors.Navy, Colors.DarkRed, Colors.DarkGreen, Colors.DarkOrange, Colors.Indigo, Colors.Olive, Colors.DeepPink, Colors.Teal,
            Colors.SteelBlue, Colors.Crimson, Colors.SeaGreen, Colors.Goldenrod
        };

        /// <summary>
        /// Key and IV of the encryption of the setup file and of the user's SSH session history.
        /// The key is a hidden resource of the product that this source does not hold; installing
        /// an update fails as it does without it. The IV is our own fixed value (the source holds
        /// none); the SSH session history takes its key from the user's password.
        /// </summary>
        private static readonly byte[] AesKey = null;
        private static readonly byte[] AesIV = { 0x4D, 0x45, 0x4C, 0x54, 0x45, 0x4C, 0x49, 0x4F, 0x2D, 0x53, 0x53, 0x48, 0x2D, 0x48, 0x49, 0x53 };

        /// <summary>
        /// Names of the signals the report configuration picks by name.
        /// </summary>
        private enum mrmSig
        {
            arwAbW,
            arsoW,
            arawW,
            mrwAbGoPos,
            arwAbWorkH,
            mrmSmpPx5,
            mrmSmpPy5,
        }

        #endregion Constants

        #region Fields

        private login login;
        private Dictionary<uint, Site> locsPersonal;
        private SessionUser sessionUser;
        private DispatcherTimer dispTimerLoginEnabled;
        private WebClient webClient;
        private Release release;
        private bool isUpdateCheckManual;
        private locCon locCon;
        private locCon locConGetPrev;
        private locEdit locEdit;
        private conParam conParamLocAddGet;
        private Dictionary<string, Dictionary<int, string>> _valueTextDictionaries;

        private bool isSelectedGeoView;
        private bool isSelectedWecViewOverall;
        private bool isSelectedLocTerminalOverv;
        private bool isSelectedLocOverv;
        private bool isSelectedEventsScada;
        private bool isSelectedCfgServer;
        private bool isSelectedServer;
        private bool isSelectedMessages;
        private bool isSelectedUploadFile;
        private bool isSelectedRtuCtrlIf;
        private bool isSelectedCtrlDevice;
        private bool isSelectedBus;
        private bool isSelectedUps;
        private bool isSelectedGps;
        private bool isSelectedNavLight;
        private bool isSelectedBnk;
        private bool isSelectedUserAdministration;
        private bool isSelectedPowerMgmt;
        private bool isSelectedScheduleWecCtrl;
        private bool isSelectedScheduleSetpoint;
        private bool isSelectedControlLog;
        private bool isSelectedDeviceParameterChanges;
        private bool isSelectedCfgDeviceEventCtrl;
        private bool isSelectedBatProtection;
        private bool isSelectedDeviceUpdate;
        private bool isSelectedWecsOvervw;
        private bool isSelectedDeviceGroupAvailabilities;
        private bool isSelectedWecsDataCurrent;
        private bool isSelectedAggregations;
        private bool isSelectedAggregationsCurrent;
        private bool isSelectedOnline;
        private bool isSelectedRmDispl;
        private bool isSelectedDeviceSoftwareChangesLatest;
        private bool isSelectedParamsPlMultiple;

        private MgmtSIAM mgmtSIAM;
        private MgmtSMDB mgmtSMDB;
        private MgmtForecastProvider mgmtForecastProvider;
        private MgmtSshTunnel mgmtSshTunnel;
        private AppCmd appCmd;
        private ViewModel.passwordEdit passwordEdit;

        #endregion Fields

        #region Constructor

        public dataApp(IMgmtHardlock mgmtHardlock)
        {
            MgmtHardlock = mgmtHardlock;
            AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
            Name = assemblyName.Name;
            Version = assemblyName.Version;

            TasksLoad = new List<Task>();
            ItemsWec = new Dictionary<uint, Dictionary<byte, ViewModel.itemWec>>();
            MgmtContent = new List<mgmtContent>() { new mgmtContent() };
            MetaDataSync = new MetaDataSync();
            CfgScada = new cfgScada();
            Settings = new AppSetting();
            Groups = new ObservCollRange<string>();
            // The files of the data-logger instances of cfgScada's download tables, in the server's
            // data directory, after the entry that stands for all.
            PathsFileDl = new List<string> { "All" };
            PathsFileDl.AddRange(CfgScada.DlFilesDat.Values.Concat(CfgScada.DlFiles.Values).SelectMany(insts => insts.Keys).Distinct().Select(inst => "SCADADATPATH/" + inst));
            RemoteDisplay = new ViewModel.remoteDisplay();
            MgmtTriggerLoggerApp = new MgmtTriggerLoggerApp();
            MgmtTriggerLog = new mgmtTriggerLog();
            MgmtLiveCh = new mgmtLiveCh();
            MgmtCfgLiveCh = new mgmtCfgLiveCh(this);
            MgmtCfgTriggerLog = new mgmtCfgTriggerLog(this);
            EnumProvider = new EnumProvider(this);

            CmdUserLogin = new RelayCommand(async param => await UserLoginAsync(), param => Login == null && CntLoginEnabled == 0);
            CmdUserLogout = new RelayCommand(UserLogout, param => Login != null);
            CmdLocationAction = new RelayCommand(param => ExecuteLocationActionAll((LocationAction)param));
            CmdLocConGet = new RelayCommand(param => LocConGet(), param => Login != null);
            CmdLocConExe = new RelayCommand(async param => await LocConExe(), param => locCon?.LocationSel != null);
            CmdLocCon = new RelayCommand(async param => await LocCon(param), param => Login != null);
            CmdLocAddGet = new RelayCommand(param => LocAddGet(), param => Login != null);
            CmdLocAddExe = new RelayCommand(async param => await LocAddExe());
            CmdLocEditGet = new RelayCommand(async param => await LocEditGet(), param => Login != null);
            CmdLocEditExe = new RelayCommand(async param => await LocEditExe());
            CmdLocGroupCon = new RelayCommand(async param => await LocGroupCon(param), param => Login != null && param != null);
            CmdLocGroupAddGet = new RelayCommand(param => LocGroupAddGet(), param => Login != null && Locations != null);
            CmdLocGroupEditGet = new RelayCommand(param => LocGroupEditGet(), param => Login != null);
            CmdOpenScadaGui = new RelayCommand(
                param => { SiteScadaGuiOpen = param as Site; OpenScadaGui(); },
                param => Login != null && Login.IsAccessOpenGui && (param as Site)?.ConnectionsTcpIp.Count > 0);
            CmdAppEditSettingsGet = new RelayCommand(param => AppEditSettingsGet());
            CmdAppEditSettingsExe = new RelayCommand(async param => await AppEditSettingsExe());
            CmdAppCfgsParam = new RelayCommand(param => AppCfgsParam(), param => Login != null && Login.IsAccessParamCfg);
            CmdUpdateCheck = new RelayCommand(param => UpdateCheck(true), param => Login != null && Login.IsAccessUpdate);
            CmdUpdateInstall = new RelayCommand(param => UpdateInstall());
            CmdUpdateDownloadCancel = new RelayCommand(param => webClient.CancelAsync());
            CmdHelpInfo = new RelayCommand(param => HelpInfo());
            CmdUserRoleInfo = new RelayCommand(async param => await UserRoleInfoAsync(), param => Login != null && Login.IsAccessUserRole && MgmtSIAM != null);
            CmdAppExit = new RelayCommand(param => AppExit());
        }

        #endregion Constructor

        #region Properties

        public string Name { get; }

        public Version Version { get; }

        /// <summary>
        /// The dongles (hardlocks) found; the login offers them.
        /// </summary>
        public IMgmtHardlock MgmtHardlock { get; }

        public ObservCollRange<string> Groups { get; }

        /// <summary>
        /// Paths of the files offered for download by name; the first stands for all.
        /// </summary>
        public List<string> PathsFileDl { get; }

        public EnumProvider EnumProvider { get; private set; }

        public chartMgmt ChartMgmt { get; set; }

        public MgmtTriggerLoggerApp MgmtTriggerLoggerApp { get; }

        public mgmtTriggerLog MgmtTriggerLog { get; }

        public mgmtCfgTriggerLog MgmtCfgTriggerLog { get; }

        public mgmtCfgLiveCh MgmtCfgLiveCh { get; }

        public mgmtLiveCh MgmtLiveCh { get; }

        public ViewModel.remoteDisplay RemoteDisplay { get; }

        public MgmtSIAM MgmtSIAM
        {
            get { return mgmtSIAM; }
            private set { mgmtSIAM = value; OnPropertyChanged(nameof(MgmtSIAM)); }
        }

        public MgmtSMDB MgmtSMDB
        {
            get { return mgmtSMDB; }
            private set { mgmtSMDB = value; OnPropertyChanged(nameof(MgmtSMDB)); }
        }

        public MgmtForecastProvider MgmtForecastProvider
        {
            get { return mgmtForecastProvider; }
            private set { mgmtForecastProvider = value; OnPropertyChanged(nameof(MgmtForecastProvider)); }
        }

        public MgmtSshTunnel MgmtSshTunnel
        {
            get { return mgmtSshTunnel; }
            private set { mgmtSshTunnel = value; OnPropertyChanged(nameof(MgmtSshTunnel)); }
        }

        public AppCmd AppCmd
        {
            get { return appCmd; }
            private set { appCmd = value; OnPropertyChanged(nameof(AppCmd)); }
        }

        public ViewModel.passwordEdit PasswordEdit
        {
            get { return passwordEdit; }
            private set { passwordEdit = value; OnPropertyChanged(nameof(PasswordEdit)); }
        }

        public bool IsSelectedOnline
        {
            get { return isSelectedOnline; }
            set { isSelectedOnline = value; OnPropertyChanged(nameof(IsSelectedOnline)); ReadSelectedNode(value); }
        }

        public bool IsSelectedRmDispl
        {
            get { return isSelectedRmDispl; }
            set { isSelectedRmDispl = value; OnPropertyChanged(nameof(IsSelectedRmDispl)); }
        }

        public bool IsSelectedDeviceSoftwareChangesLatest
        {
            get { return isSelectedDeviceSoftwareChangesLatest; }
            set { isSelectedDeviceSoftwareChangesLatest = value; OnPropertyChanged(nameof(IsSelectedDeviceSoftwareChangesLatest)); ReadSelectedNode(value); }
        }

        public bool IsSelectedParamsPlMultiple
        {
            get { return isSelectedParamsPlMultiple; }
            set { isSelectedParamsPlMultiple = value; OnPropertyChanged(nameof(IsSelectedParamsPlMultiple)); ReadSelectedNode(value); }
        }

        /// <summary>
        /// The plants and plant types read from their own IsSelected setter, which tests the tab
        /// flags at that moment: when one of their tabs turns on, the selected node runs it again.
        /// </summary>
        private void ReadSelectedNode(bool isSelectedTab)
        {
            if (isSelectedTab && (Application.Current?.MainWindow as Ui.WindowMainApp)?.TreeViewLocs.SelectedItem is itemContent item)
            {
                item.IsSelected = true;
            }
        }

        #endregion Properties

        #region Commands

        public RelayCommand CmdUserLogin { get; }
        public RelayCommand CmdUserLogout { get; }
        public RelayCommand CmdLocationAction { get; }
        public RelayCommand CmdLocConGet { get; }
        public RelayCommand CmdLocConExe { get; }
        public RelayCommand CmdLocCon { get; }
        public RelayCommand CmdLocAddGet { get; }
        public RelayCommand CmdLocAddExe { get; }
        public RelayCommand CmdLocEditGet { get; }
        public RelayCommand CmdLocEditExe { get; }
        public RelayCommand CmdLocGroupCon { get; }
        public RelayCommand CmdLocGroupAddGet { get; }
        public RelayCommand CmdLocGroupEditGet { get; }
        public RelayCommand CmdOpenScadaGui { get; }
        public RelayCommand CmdAppEditSettingsGet { get; }
        public RelayCommand CmdAppEditSettingsExe { get; }
        public RelayCommand CmdAppCfgsParam { get; }
        public RelayCommand CmdUpdateCheck { get; }
        public RelayCommand CmdUpdateInstall { get; }
        public RelayCommand CmdUpdateDownloadCancel { get; }
        public RelayCommand CmdHelpInfo { get; }
        public RelayCommand CmdUserRoleInfo { get; }
        public RelayCommand CmdAppExit { get; }

        #endregion Commands

        #region Init

        /// <summary>
        /// Loads the application settings (defaults without a settings file), the language, the
        /// definitions and the user interface state, and prepares the login timer and the web
        /// client of the update check.
        /// </summary>
        public void Init()
        {
            try
            {
                string filePath = Path.Combine(PathDirectoryLocalApp, ConfigurationManager.AppSettings["FileNameAppSetting"]);
                if (File.Exists(filePath))
                {
                    Settings = JsonSerializer.Deserialize<AppSetting>(File.ReadAllText(filePath)) ?? new AppSetting();
                }
            }
            catch (Exception ex)
            {
                Logger.LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, ex.Message);
            }
            // Without a language of its own the program takes the language of the system.
            Settings.Language ??= System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            SetLanguage(Settings.Language);

            dispTimerLoginEnabled = new DispatcherTimer() { Interval = TimeSpan.FromSeconds(1) };
            dispTimerLoginEnabled.Tick += DispTimerLoginEnabledTick;
            webClient = new WebClient();

            TasksLoad.Add(DeserializeFilesAsync());
        }

        #endregion Init

        #region Login

        /// <summary>
        /// Asks for the login with a dongle of <see cref="MgmtHardlock"/>, signs in at SIAM with
        /// the dongle id, checks the password's expiry and builds the managers of the session.
        /// </summary>
        private async Task UserLoginAsync()
        {
            bool isOk = false;
            LoginArgsCurrent = new loginArgs(false);
            LoginArgsCurrent.Hardlock = MgmtHardlock?.Hardlocks.FirstOrDefault();
            LoginArgsCurrent.UserName = LoginArgsCurrent.Hardlock?.Name;

            Dialog.Show(
                GetTransl("User login"),
                new RelayCommand(
                    param => { isOk = true; },
                    param => LoginArgsCurrent.Hardlock != null && !string.IsNullOrEmpty(LoginArgsCurrent.UserName) && !string.IsNullOrEmpty(LoginArgsCurrent.Password)),
                new RelayCommand(param => { isOk = false; }),
                LoginArgsCurrent);

            if (!isOk)
            {
                return;
            }

            loginArgs args = LoginArgsCurrent;
            login login = new login(args.IsHardlockCloud)
            {
                Hardlock = args.Hardlock,
                UserName = args.UserName,
                Password = args.Password,
            };

            SessionSiam session = new SessionSiam(
                new Credential(login.UserName, login.Password.ToSecureString()),
                SessionSiam.GetEndpointAdressesFromAppSettings("EndpointAddressSIAM", 2),
                (ulong)login.Hardlock.Serial,
                new CustomCertificateValidator());
            IResultAuth result = await RunLastingFunctionAync("User login", () => session.AuthenticateAsync());
            ResultAuthSiam resultAuth = result as ResultAuthSiam;

            if (resultAuth == null || !resultAuth.IsAuthenticated() && !resultAuth.IsPasswordChangeExpired())
            {
                UserLoginFailed(GetTxtResultAuth(resultAuth) ?? GetTransl("The login failed."));
                return;
            }

            MgmtSIAM = new MgmtSIAM(this, session);
            bool isPwdExpired = resultAuth.IsPasswordChangeExpired();
            await CheckPasswordExpiration(resultAuth, login);
            if (isPwdExpired && resultAuth.IsAuthenticated())
            {
                // The server sends the user's level only with a successful challenge: after the
                // forced change the user signs in again with the new password.
                resultAuth = (ResultAuthSiam)await RunLastingFunctionAync("User login", () => session.AuthenticateAsync());
                if (resultAuth?.IsAuthenticated() != true)
                {
                    UserLoginFailed(GetTxtResultAuth(resultAuth) ?? GetTransl("The login failed."));
                }
            }
            if (resultAuth?.IsAuthenticated() != true)
            {
                MgmtSIAM = null;
                return;
            }

            // The level chosen in the dialog lies at or below the dongle's; the server's level of
            // the user limits it further, and stands alone for a dongle without a level.
            UserLevel? level = args.UserLevelDowngrade ?? args.Hardlock.Level;
            UserLevel? levelServer = Enum.IsDefined(typeof(UserLevel), (uint)resultAuth.UserLevel) ? (UserLevel)resultAuth.UserLevel : null;
            if (level == null || levelServer > level)
            {
                level = levelServer;
            }
            login.Level = level ?? UserLevel.Undefined;

            try
            {
                await ReadSiteDbAsync(login);
            }
            catch (Exception ex)
            {
                ShowError("Reading of the location data failed.", ex.Message);
            }

            login.IsAccessViewForecast = Locations?.Count > 0;
            SetSitesScadaGui();
            Login = login;
            SessionUser = new SessionUser(new reportMgmt(this));
            MgmtSMDB = new MgmtSMDB(this, login);
            MgmtForecastProvider = new MgmtForecastProvider(Locations ?? new Dictionary<uint, Site>());
            MgmtSshTunnel = new MgmtSshTunnel(this);
            AppCmd = new AppCmd(this);
            DeserializeSettingsUi(login);
            UpdateCheck(false);
        }

        #endregion Login

        #region Texts

        /// <summary>
        /// Path of the file in the local app directory when it is there, else in the program's
        /// directory.
        /// </summary>
        public string GetFilePath(string fileName)
        {
            string filePath = Path.Combine(PathDirectoryLocalApp, fileName);
            return File.Exists(filePath) ? filePath : Path.Combine(ExecDir, fileName);
        }

        /// <summary>
        /// Text of a value from the value text dictionary with the id, translated if asked for; a
        /// value without text gives the value itself.
        /// </summary>
        public string BuildValueText(string id, int value, bool isTransl)
        {
            if (_valueTextDictionaries != null && _valueTextDictionaries.TryGetValue(id, out var valueTexts) && valueTexts.TryGetValue(value, out string txt))
            {
                return isTransl ? GetTransl(txt) : txt;
            }
            return value.ToString();
        }

        /// <summary>
        /// Event text of the control type from the synchronised texts (German or English file by
        /// the language); the main text without additional number, else the additional text.
        /// </summary>
        public string ReadEventText(ControlType controlType, Protocol.evtType evtType, ushort evtMain, ushort? evtAdd)
        {
            if (!CfgScada.TxtsEvt.TryGetValue(controlType, out var txtsEvt))
            {
                txtsEvt = ReadSerialized<Dictionary<Protocol.evtType, Dictionary<ushort, Dictionary<ushort, string>>>>(
                    string.Format("{0}{1}{2}", (int)controlType, Settings.Language == "de" ? "evtde" : "evten", ".ser"));
                CfgScada.TxtsEvt[controlType] = txtsEvt;
            }
            string txt = null;
            if (txtsEvt != null && txtsEvt.TryGetValue(evtType, out var txtsMain) && txtsMain.TryGetValue(evtMain, out var txtsAdd))
            {
                txtsAdd.TryGetValue(evtAdd ?? ushort.MaxValue, out txt);
            }
            return txt;
        }

        /// <summary>
        /// Time key of a status of the control type from the synchronised status texts; null if
        /// unknown.
        /// </summary>
        public byte? ReadStatusTimeKey(ControlType controlType, ushort evtMain, ushort evtAdd)
        {
            if (!CfgScada.TimeKeys.TryGetValue(controlType, out var timeKeys))
            {
                timeKeys = ReadSerialized<Dictionary<ushort, Dictionary<ushort, byte>>>(string.Format("{0}t.ser", (int)controlType));
                CfgScada.TimeKeys[controlType] = timeKeys;
            }
            if (timeKeys != null && timeKeys.TryGetValue(evtMain, out var timeKeysAdd) && timeKeysAdd.TryGetValue(evtAdd, out byte timeKey))
            {
                return timeKey;
            }
            return null;
        }

        private T ReadSerialized<T>(string fileName) where T : class
        {
            string filePath = Path.Combine(PathDirectoryLocalApp, fileName);
            try
            {
                if (File.Exists(filePath))
                {
                    return BinarySerialization.Read<object>(filePath) as T;
                }
            }
            catch (Exception ex)
            {
                Logger.LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, ex.Message);
            }
            return null;
        }

        #endregion Texts
    }
}
