using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Remote3;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.RemoteCom.Service;
using MELTELIO.SCADA.Util;
using Communication = MELTELIO.SCADA.Remote3.Communication;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// Common part of a connected location (SCADA server or terminal): its session, the data read
    /// at connect (server, protocol version, user level, SIAM configuration, TLS info, date/time)
    /// and the keep-alive. The root of its tree.
    /// </summary>
    public class Location : hierarchicalItem
    {
        private Server server;
        private Version versionProtocol;
        private UserLevel userLevel = UserLevel.Undefined;
        private TlsInfo tlsInfo;
        private CfgDateTime cfgDateTime;
        private TimeSpan timeSpanOffsetServer;
        private Timer timerDateTime;
        private bool isExecutingAction;
        private readonly LockRead lockReadOverview = new LockRead();

        public Location(int id, ConTcpIp connection)
            : base(null, id)
        {
            Connection = connection;
            SessionCtrl = new Communication(this);
        }

        #region PROPERTIES

        public Communication SessionCtrl { get; }

        /// <summary>
        /// Host and port the session was opened to; null when it came from elsewhere (modem).
        /// </summary>
        public ConTcpIp Connection { get; }

        public Server Server
        {
            get { return server; }
            set
            {
                server = value;
                OnPropertyChanged(nameof(Server));
            }
        }

        public Version VersionProtocol
        {
            get { return versionProtocol; }
            set
            {
                versionProtocol = value;
                OnPropertyChanged(nameof(VersionProtocol));
            }
        }

        /// <summary>
        /// Level the session runs under: lower values rank higher (Supervisor1 highest).
        /// </summary>
        public UserLevel UserLevel
        {
            get { return userLevel; }
            set
            {
                userLevel = value;
                OnPropertyChanged(nameof(UserLevel));
            }
        }

        public CfgSiam CfgSiam { get; set; }

        public TlsInfo TlsInfo
        {
            get { return tlsInfo; }
            set
            {
                tlsInfo = value;
                OnPropertyChanged(nameof(TlsInfo));
            }
        }

        /// <summary>
        /// The server has a TLS certificate to report when its SIAM configuration requires TLS.
        /// </summary>
        public bool IsAccessCertificateTls => CfgSiam != null && CfgSiam.IsTlsRequired;

        public CfgDateTime CfgDateTime => cfgDateTime;

        /// <summary>
        /// Server time, run on from the last <see cref="InstallCfgDateTime"/> by the local clock.
        /// </summary>
        public DateTime? DateTimeServer => cfgDateTime?.DateTime == null ? null : DateTime.Now + timeSpanOffsetServer;

        /// <summary>
        /// The keep-alive (or real-time event) loop of the session; ends with the connection.
        /// </summary>
        public Task TaskKeepAlive { get; set; }

        #endregion PROPERTIES

        #region FUNCTIONS

        /// <summary>
        /// Takes the server's date/time and starts the one-second tick of <see cref="DateTimeServer"/>.
        /// </summary>
        public void InstallCfgDateTime(CfgDateTime cfgDateTime)
        {
            this.cfgDateTime = cfgDateTime;
            timeSpanOffsetServer = cfgDateTime?.DateTime is DateTime dateTime ? dateTime - DateTime.Now : TimeSpan.Zero;
            OnPropertyChanged(nameof(CfgDateTime));

            timerDateTime?.Dispose();
            timerDateTime = new Timer(state => OnPropertyChanged(nameof(DateTimeServer)), null, 1000, 1000);
        }

        /// <summary>
        /// Stops the timers of the location; called once the connection is gone.
        /// </summary>
        public virtual void StopTimers()
        {
            timerDateTime?.Dispose();
            timerDateTime = null;
        }

        /// <summary>
        /// Sends a keep-alive every <see cref="Communication.MilliSecsKeepAlive"/> ms until the
        /// session drops (the session then handles the disconnect).
        /// </summary>
        public async Task KeepAliveAsync()
        {
            var isConnected = true;

            while (isConnected)
            {
                await Task.Delay(Communication.MilliSecsKeepAlive);

                isConnected = false;
                await SessionCtrl.RunActionAsync(async () =>
                {
                    await SessionCtrl.KeepAliveAsync();
                    isConnected = true;
                }, false);
            }
        }

        /// <summary>
        /// False while another action of this location runs; with isShowMsg the user is told so.
        /// </summary>
        public bool GetCanExecute(bool isShowMsg)
        {
            if (isExecutingAction && isShowMsg)
            {
                ShowMsgExecuting();
            }
            return !isExecutingAction;
        }

        private static void ShowMsgExecuting()
        {
            var dataApp = (System.Windows.Application.Current as applicationRemote)?.DataApp;
            dataApp?.ShowNotificaton(dataApp.GetTransl("Another action is being executed."));
        }

        /// <summary>
        /// Runs a control action. When the server's SIAM configuration requires a token, one is
        /// fetched for this site first (payload: action id and the device ids, group: the id of the
        /// process the action goes to) and handed to the server.
        /// </summary>
        public async Task<T> ExecuteAction<T>(Func<Task<T>> action, string processClassName, byte actionId, List<byte> ids = null, string processInstName = null)
        {
            isExecutingAction = true;
            try
            {
                if (CfgSiam != null && CfgSiam.IsTokenRequired)
                {
                    await UpdateTokenAsync(processClassName, actionId, ids, processInstName);
                }
                return await action();
            }
            finally
            {
                isExecutingAction = false;
            }
        }

        /// <inheritdoc cref="ExecuteAction{T}(Func{Task{T}}, string, byte, List{byte}, string)"/>
        public async Task ExecuteAction(Func<Task> action, string processClassName, byte actionId, List<byte> ids = null, string processInstName = null)
        {
            await ExecuteAction(async () => { await action(); return true; }, processClassName, actionId, ids, processInstName);
        }

        private async Task UpdateTokenAsync(string processClassName, byte actionId, List<byte> ids, string processInstName)
        {
            var dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;
            var cfgDateTimeServer = await SessionCtrl.AcquireCfgDateTimeAsync();
            var payload = new List<byte> { actionId };
            if (ids != null)
            {
                payload.AddRange(ids);
            }
            var result = await dataApp.MgmtSIAM.GetTokenAsync(
                (uint)iId,
                payload.ToArray(),
                CommunicationProtocol.GetIdProcess(SessionCtrl.IdsProcess, processClassName, processInstName),
                cfgDateTimeServer.DateTime,
                false,
                VersionProtocol);
            if (result.Status != ClientEssp.ServiceSiam.TokenStatus.NoError)
            {
                throw new Exception($"{dataApp.GetTransl("Reading of token from IDP failed.")} {result.Status}");
            }
            await SessionCtrl.UpdateToken(result.SignedTokenData);
        }

        /// <summary>
        /// Reads the server data and its date/time every second while isRequested holds (the
        /// overview tab of the location).
        /// </summary>
        public async Task ReadOverviewAsync(Func<bool> isRequested) =>
            await SessionCtrl.RunActionAsync(() => Reader.ReadLoopingAsync(async () =>
            {
                Server = await SessionCtrl.AcquireServerAsync();
                InstallCfgDateTime(await SessionCtrl.AcquireCfgDateTimeAsync());
            }, isRequested, 1000, lockReadOverview));

        #endregion FUNCTIONS
    }
}
