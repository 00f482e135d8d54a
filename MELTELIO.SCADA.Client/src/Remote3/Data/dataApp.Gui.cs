/*
 * Holds the GUI-side state of the application data context and links tab and view selection in the
 * main window to background reads. Most properties store a value and call OnPropertyChanged so WPF
 * bindings refresh. The IsSelected... setters store their flag, notify, and then take the item
 * selected in the main window's TreeViewLocs. They start one or more Read...Async calls on it,
 * passing a lambda that reads the flag and the item's selection again, so a running read can tell
 * whether it is still wanted. Other setters mark a communication instance runnable and queue it on
 * the site's session controller. Docking layout and UI persistence are read from and written to
 * files under PathDirectoryLocalApp, with file names from the application configuration.
 */
using MELTELIO.SCADA.Client.Remote3.Ui;
using MELTELIO.SCADA.Commons.Enum;
using static MELTELIO.SCADA.Util.Logger;
using MELTELIO.SCADA.ViewModel;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public partial class dataApp : DataContext
    {
        #region Properties
        public Progress Progress { get; set; }
        public AppSetting Settings { get; private set; }
        public persistenceUi PersistenceUi { get; private set; }
        /// <summary>
        /// Favourite plant parameters grouped by ControlType. Each group is a HashSet, so adding
        /// the same ushort twice keeps one entry. SerializeSettingsUi writes the whole dictionary
        /// to a file.
        /// </summary>
        public Dictionary<ControlType, HashSet<ushort>> PlantParameterFavourites { get; private set; }
        public List<Task> TasksLoad { get; }
        public cfgScada CfgScada { get; set; }
        public ViewModel.channelMgmt ChannelMgmt { get; private set; }
        /// <summary>
        /// Backing store for CntLoginEnabled, limited to the byte range 0 to 255. The public setter
        /// has no equality check, so every assignment raises a change notification, even an
        /// unchanged one.
        /// </summary>
        private byte cntLoginEnabled { get; set; }
        public byte CntLoginEnabled
        {
            get
            {
                return this.cntLoginEnabled;
            }
            set
            {
                this.cntLoginEnabled = value;
                OnPropertyChanged("CntLoginEnabled");
            }
        }
        public DispatcherTimer DispTimerRefresh { get; set; }
        /// <summary>
        /// Every assignment raises "Login" for bindings, even when the same object is assigned
        /// again.
        /// </summary>
        public login Login
        {
            get
            {
                return this.login;
            }
            set
            {
                this.login = value;
                OnPropertyChanged("Login");
            }
        }
        public loginArgs LoginArgsCurrent { get; private set; }
        /// <summary>
        /// Two-level lookup: the outer key is a uint and the inner key is a byte, each leading to
        /// one itemWec.
        /// </summary>
        public Dictionary<uint, Dictionary<byte, ViewModel.itemWec>> ItemsWec { get; }
        /// <summary>
        /// Flattens every inner dictionary into a new list on each read, so callers get a snapshot
        /// that later changes to ItemsWec do not update. For example, outer entries holding 3 and 2
        /// items give a list of 5, in dictionary enumeration order.
        /// </summary>
        public List<ViewModel.itemWec> ItemsWecView
        {
            get
            {
                return this.ItemsWec.Values.SelectMany(item => item.Values).ToList();
            }
        }
        public MELTELIO.SCADA.Remote3.Site.SiteDb LocationSync { get; set; }
        public Dictionary<uint, MELTELIO.SCADA.Remote3.Site.Site> LocsPersonal
        {
            get
            {
                return this.locsPersonal;
            }
            set
            {
                this.locsPersonal = value;
                OnPropertyChanged("LocsPersonal");
            }
        }
        public SessionUser SessionUser
        {
            get
            {
                return this.sessionUser;
            }
            set
            {
                this.sessionUser = value;
                OnPropertyChanged("SessionUser");
            }
        }
        /// <summary>
        /// Uses the synchronised site database when LocationSync is set and falls back to
        /// LocsPersonal when it is null. Setting either source raises no "Locations" notification
        /// here, so bindings to this property are not told of the switch.
        /// </summary>
        public Dictionary<uint, MELTELIO.SCADA.Remote3.Site.Site> Locations
        {
            get
            {
                if (this.LocationSync == null)
                {
                    return this.LocsPersonal;
                }
                return this.LocationSync.Locations;
            }
        }
        private String idCon { get; set; }
        public String IdCon
        {
            get
            {
                return this.idCon;
            }
            set
            {
                this.idCon = value;
                OnPropertyChanged("IdCon");
            }
        }
        /// <summary>
        /// Backing store for SitesScadaGui. It is kept apart from Locations, and the public setter
        /// notifies on every assignment.
        /// </summary>
        private Dictionary<uint, MELTELIO.SCADA.Remote3.Site.Site> sitesScadaGui { get; set; }
        public Dictionary<uint, MELTELIO.SCADA.Remote3.Site.Site> SitesScadaGui
        {
            get
            {
                return this.sitesScadaGui;
            }
            set
            {
                this.sitesScadaGui = value;
                OnPropertyChanged("SitesScadaGui");
            }
        }
        /// <summary>
        /// The site whose SCADA GUI is open. Assigning null is allowed and also raises the
        /// notification.
        /// </summary>
        private MELTELIO.SCADA.Remote3.Site.Site siteScadaGuiOpen { get; set; }
        public MELTELIO.SCADA.Remote3.Site.Site SiteScadaGuiOpen
        {
            get
            {
                return this.siteScadaGuiOpen;
            }
            set
            {
                this.siteScadaGuiOpen = value;
                OnPropertyChanged("SiteScadaGuiOpen");
            }
        }
        private bool isTerminalCon { get; set; }
        public bool IsTerminalCon
        {
            get
            {
                return this.isTerminalCon;
            }
            set
            {
                this.isTerminalCon = value;
                OnPropertyChanged("IsTerminalCon");
            }
        }
        public List<mgmtContent> MgmtContent { get; }
        #endregion
        /// <summary>
        /// The cast assumes the application's main window is a WindowMainApp; any other window type
        /// makes window null before any pane is touched. The layout path joins
        /// PathDirectoryLocalApp, the platform separator and the configured "FileNameLayout" value.
        /// </summary>
        public void DeserializeSettingsUi(login login)
        {
            WindowMainApp window = Application.Current.MainWindow as WindowMainApp;
            string filePathLayout = $"{PathDirectoryLocalApp}{Path.DirectorySeparatorChar}{ConfigurationManager.AppSettings["FileNameLayout"]}";
            if (File.Exists(filePathLayout))
            {
                try
                {
                    // Opens the file read-only and allows other readers, using asynchronous I/O
                    // and the BUFFER_SIZE_FILE_READ buffer. The using block closes the stream
                    // before the forecast check below runs.
                    using (FileStream fileStreamLayout = new FileStream(filePathLayout, FileMode.Open, FileAccess.Read, FileShare.Read, BUFFER_SIZE_FILE_READ, true))
                    {
                        window.Docking.LoadLayout(fileStreamLayout);
                    }
                }
                catch (Exception ex)
                {
                    // A layout that fails to load is logged. The panes are then shown with
                    // defaults, so the user is not left with hidden docking panes.
                    LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, ex.ToString());
                    ShowDocking(login);
                }
            }
            else
            {
                ShowDocking(login);
            }

            // Runs after any saved layout is applied, so a layout that shows the forecast pane
            // cannot override missing forecast access.
            if (!login.IsAccessViewForecast)
            {
                window.Forecast.IsHidden = true;
            }
        }
        public void HideDocking()
        {
            WindowMainApp window = Application.Current.MainWindow as WindowMainApp;
            // The chained assignment sets all three panes hidden in one statement, right to left.
            window.Navigation.IsHidden = window.QuickSelection.IsHidden = window.Forecast.IsHidden = true;
        }
        private void ShowDocking(login login)
        {
            WindowMainApp window = Application.Current.MainWindow as WindowMainApp;
            // Navigation and quick selection are always shown. The forecast pane is unhidden only
            // with forecast access; without access it keeps whatever state it already has.
            window.Navigation.IsHidden = window.QuickSelection.IsHidden = false;
            if (login.IsAccessViewForecast)
            {
                window.Forecast.IsHidden = false;
            }
        }
        /// <summary>
        /// dient zum serialisieren der Ui-Persistence und der Anlagenparameter-Favoriten
        /// </summary>
        public void SerializeSettingsUi()
        {
            try
            {
                // FileMode.Create replaces any existing file, so the file always holds only the
                // latest PersistenceUi.
                using (System.IO.FileStream fs = new System.IO.FileStream($"{PathDirectoryLocalApp}{System.IO.Path.DirectorySeparatorChar}{ConfigurationManager.AppSettings["FileNamePersUi"]}", System.IO.FileMode.Create))
                {
                    new BinaryFormatter().Serialize(fs, PersistenceUi);
                }
            }
            catch (Exception e)
            {
                LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, e.ToString());
            }

            // Kept in its own try block, so a failure writing the UI persistence does not stop the
            // favourites from being saved. Each failure is logged and not rethrown.
            try
            {
                using (FileStream fs = new FileStream($"{PathDirectoryLocalApp}{System.IO.Path.DirectorySeparatorChar}{ConfigurationManager.AppSettings["FileNamePlantParameterFavourites"]}", FileMode.Create))
                {
                    new BinaryFormatter().Serialize(fs, PlantParameterFavourites);
                }
            }
            catch (Exception e)
            {
                LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, e.ToString());
            }
        }
        /// <summary>
        /// dient zum ermitteln des Dateinamen für den Download von remote
        /// </summary>
        public string GetDownloadFileName( Interval interval, DateTime dateTime)
        {
            // Starts as null. In C#, adding a string to null yields that string, so each case's +=
            // gives the formatted text alone.
            string downloadFilename = null;
            switch( interval)
            {
                // Minute15 gives year, month and day as eight digits.
                case Interval.Minute15:
                    downloadFilename += dateTime.ToString("yyyyMMdd");
                    break;
                // Month keeps year and month and puts "00" in the day position.
                case Interval.Month:
                    downloadFilename += dateTime.ToString("yyyyMM00");
                    break;
                // Year keeps only the year and pads it with "0000". Any interval with no case here
                // leaves the result null.
                case Interval.Year:
                    downloadFilename += dateTime.ToString("yyyy0000");
                    break;
            }
            return downloadFilename;
        }
        public MetaDataSync MetaDataSync { get; }
        /// <summary>
        /// Both loops need MgmtContent to have at least one entry, because index 0 is read
        /// directly.
        /// </summary>
        public bool IsSelectedGeoView
        {
            get
            {
                return this.isSelectedGeoView;
            }
            // The reads start on every assignment, true or false. Their lambda reads the field
            // when it runs, so after setting false, or once MgmtContent[0] is deselected, the
            // reads see false.
            set
            {
                this.isSelectedGeoView = value;
                OnPropertyChanged("IsSelectedGeoView");

                {
                    // Lazy query, enumerated twice: once for the groups below and once for the
                    // locations. Both passes reflect the content list at the time each one runs.
                    IEnumerable<LocationScada> locsScada = this.MgmtContent[0].ItemsContent.Where(item => item is LocationScada).Cast<LocationScada>();

                    // ToList takes a copy of the matching groups before the loop, so the loop
                    // works over a fixed list.
                    foreach (plGroupWec plGroup in locsScada.SelectMany(item => item.Childs.Where(itemGroup => itemGroup is plGroupWec)).Cast<plGroupWec>().ToList<plGroupWec>())
                    {
                        plGroup.ReadMeasurementsAsync(() => this.isSelectedGeoView && this.MgmtContent[0].IsSelected);
                    }
                    foreach (LocationScada locationScada in locsScada)
                    {
                        locationScada.ReadAggregationWecAsync(() => this.isSelectedGeoView && this.MgmtContent[0].IsSelected);
                    }
                }
            }
        }
        public bool IsSelectedWecViewOverall
        {
            get
            {
                return this.isSelectedWecViewOverall;
            }
            set
            {
                this.isSelectedWecViewOverall = value;
                OnPropertyChanged("IsSelectedWecViewOverall");

                // Same group lookup as the geo view, but each group starts both measurement and
                // availability reads, guarded by this flag and the first content entry's
                // selection.
                foreach (plGroupWec plGroup in this.MgmtContent[0].ItemsContent.Where(item => item is LocationScada).Cast<LocationScada>().SelectMany(item => item.Childs.Where(itemGroup => itemGroup is plGroupWec)).Cast<plGroupWec>().ToList<plGroupWec>())
                {
                    plGroup.ReadMeasurementsAsync(() => this.isSelectedWecViewOverall && this.MgmtContent[0].IsSelected);
                    plGroup.ReadAvailabilitiesWecsAsync(() => this.isSelectedWecViewOverall && this.MgmtContent[0].IsSelected);
                }
            }
        }
        public bool IsSelectedLocTerminalOverv
        {
            get
            {
                return this.isSelectedLocTerminalOverv;
            }
            set
            {
                this.isSelectedLocTerminalOverv = value;
                OnPropertyChanged("IsSelectedLocTerminalOverv");

                // Only a LocationTerminal selection counts. Any other selection gives null, and
                // the null-conditional call below then starts no read.
                LocationTerminal locationTerminal = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationTerminal;
                locationTerminal?.ReadOverviewAsync(() => this.isSelectedLocTerminalOverv && locationTerminal.IsSelected);
            }
        }
        public bool IsSelectedLocOverv
        {
            get
            {
                return this.isSelectedLocOverv;
            }
            set
            {
                this.isSelectedLocOverv = value;
                OnPropertyChanged("IsSelectedLocOverv");

                // Reads start only when the view becomes selected. Clearing the flag stops them
                // through the predicate, which then returns false.
                if (this.isSelectedLocOverv)
                {
                    // Unlike most setters here, the result of the cast is used without a
                    // null-conditional operator.
                    LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                    // Three reads run against the same location, and all share one guard: this
                    // flag and the location's own IsSelected.
                    locationScada.ReadOverviewAsync(() => this.isSelectedLocOverv && locationScada.IsSelected);
                    locationScada.ReadOverViewScadaAsync(() => this.isSelectedLocOverv && locationScada.IsSelected);
                    locationScada.ReadAvailabilitiesAsync(() => this.isSelectedLocOverv && locationScada.IsSelected);
                }
            }
        }
        public bool IsSelectedEventsScada
        {
            get
            {
                return this.isSelectedEventsScada;
            }
            set
            {
                this.isSelectedEventsScada = value;
                OnPropertyChanged("IsSelectedEventsScada");

                // A selection that is not a LocationScada leaves locationScada null, so no event
                // read starts.
                LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                locationScada?.ReadEventsScadaAsync(() => this.isSelectedEventsScada && locationScada.IsSelected);
            }
        }
        public bool IsSelectedCfgServer
        {
            get
            {
                return this.isSelectedCfgServer;
            }
            set
            {
                this.isSelectedCfgServer = value;
                OnPropertyChanged("IsSelectedCfgServer");

                LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                // Both configuration reads use the same guard. With no LocationScada selected,
                // neither starts.
                locationScada?.ReadCfgOpcAsync(() => this.isSelectedCfgServer && locationScada.IsSelected);
                locationScada?.ReadCfgIec61400Async(() => this.isSelectedCfgServer && locationScada.IsSelected);

            }
        }
        public bool IsSelectedServer
        {
            get
            {
                return this.isSelectedServer;
            }
            set
            {
                this.isSelectedServer = value;
                OnPropertyChanged("IsSelectedServer");

                LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                // Reads the program logs of the selected location while the server view and the
                // location stay selected.
                locationScada?.ReadProgramLogsAsync(() => this.isSelectedServer && locationScada.IsSelected);
            }
        }
        public bool IsSelectedMessages
        {
            get
            {
                return this.isSelectedMessages;
            }
            set
            {
                this.isSelectedMessages = value;
                OnPropertyChanged("IsSelectedMessages");

                // As with the overview, the read starts only on selection, and the predicate ends
                // it once either condition is false.
                if (this.isSelectedMessages)
                {
                    LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                    locationScada.ReadMessagesAsync(() => this.isSelectedMessages && locationScada.IsSelected);
                }
            }
        }
        public bool IsSelectedUploadFile
        {
            get
            {
                return this.isSelectedUploadFile;
            }
            set
            {
                this.isSelectedUploadFile = value;
                OnPropertyChanged("IsSelectedUploadFile");

                // Starts the upload-file read only when the flag becomes true.
                if (this.isSelectedUploadFile)
                {
                    LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                    locationScada.ReadUploadFileAsync(() => this.isSelectedUploadFile && locationScada.IsSelected);
                }
            }
        }
        public bool IsSelectedRtuCtrlIf
        {
            get
            {
                return this.isSelectedRtuCtrlIf;
            }
            set
            {
                this.isSelectedRtuCtrlIf = value;
                OnPropertyChanged("IsSelectedRtuCtrlIf");

                // Leaves early when no LocationScada is selected. The flag is still stored and
                // notified above.
                LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                if (locationScada == null)
                {
                    return;
                }
                // IsRunnable needs both the tab selection and RTU control access, so clearing the
                // flag also stops the instance from being runnable.
                locationScada.RtuCtrGetValue.IsRunnable = this.isSelectedRtuCtrlIf && locationScada.IsAccessRtuCtrlIf;
                // Queued only when runnable and in the bReady state. An instance in any other
                // state is not queued a second time here.
                if (locationScada.RtuCtrGetValue.IsRunnable && locationScada.RtuCtrGetValue.StateCom == MELTELIO.SCADA.Client.Protocol.Com.State.bReady)
                {
                    locationScada.SessionCtrl.EnqueueComInstance(locationScada.RtuCtrGetValue);
                }
                // Same rule for the parameter instance, set and queued separately from the value
                // instance.
                locationScada.RtuCtrGetParam.IsRunnable = this.isSelectedRtuCtrlIf && locationScada.IsAccessRtuCtrlIf;
                if (locationScada.RtuCtrGetParam.IsRunnable && locationScada.RtuCtrGetParam.StateCom == MELTELIO.SCADA.Client.Protocol.Com.State.bReady)
                {
                    locationScada.SessionCtrl.EnqueueComInstance(locationScada.RtuCtrGetParam);
                }
                // This step does not check isSelectedRtuCtrlIf. The record time is fetched
                // whenever data-record access exists, both on select and on deselect, and the
                // result is assigned to DateTimeRecord when it arrives.
                if (locationScada.IsAccessDataRecord)
                {
                    locationScada.SessionCtrl.RunActionAsync(async () => locationScada.DateTimeRecord = await locationScada.SessionCtrl.AcquireDateTimeRecordRtuAsync(), true, "", null);
                }
            }
        }
        public bool IsSelectedCtrlDevice
        {
            get
            {
                return this.isSelectedCtrlDevice;
            }
            set
            {
                this.isSelectedCtrlDevice = value;
                OnPropertyChanged("IsSelectedCtrlDevice");

                LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                if (locationScada == null)
                {
                    return;
                }
                // Unlike RTU control and power management, runnability follows the tab flag alone,
                // with no access check.
                locationScada.CtrParaGetConf.IsRunnable = this.isSelectedCtrlDevice;
                // The configuration request is queued only when the instance is runnable and in
                // the bReady state.
                if (locationScada.CtrParaGetConf.IsRunnable && locationScada.CtrParaGetConf.StateCom == MELTELIO.SCADA.Client.Protocol.Com.State.bReady)
                {
                    locationScada.SessionCtrl.EnqueueComInstance(locationScada.CtrParaGetConf);
                }
            }
        }
        public bool IsSelectedBus
        {
            get
            {
                return this.isSelectedBus;
            }
            set
            {
                this.isSelectedBus = value;
                OnPropertyChanged("IsSelectedBus");

                LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                // With no LocationScada selected, the null-conditional call starts no bus read.
                locationScada?.ReadBusAsync(() => this.isSelectedBus && locationScada.IsSelected);
            }
        }
        public bool IsSelectedUps
        {
            get
            {
                return this.isSelectedUps;
            }
            set
            {
                this.isSelectedUps = value;
                OnPropertyChanged("IsSelectedUps");

                LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                // Reads UPS data while this tab and the location stay selected.
                locationScada?.ReadUpsAsync(() => this.isSelectedUps && locationScada.IsSelected);
            }
        }
        public bool IsSelectedGps
        {
            get
            {
                return this.isSelectedGps;
            }
            set
            {
                this.isSelectedGps = value;
                OnPropertyChanged("IsSelectedGps");

                LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                // Reads GPS data under the same two conditions as the other location tabs.
                locationScada?.ReadGpsAsync(() => this.isSelectedGps && locationScada.IsSelected);
            }
        }
        public bool IsSelectedNavLight
        {
            get
            {
                return this.isSelectedNavLight;
            }
            set
            {
                this.isSelectedNavLight = value;
                OnPropertyChanged("IsSelectedNavLight");

                LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                // The controller and the individual lights are read by two separate calls that
                // share one guard.
                locationScada?.ReadNavigationLightCtrlAsync(() => this.isSelectedNavLight && locationScada.IsSelected);
                locationScada?.ReadNavigationLightsAsync(() => this.isSelectedNavLight && locationScada.IsSelected);
            }
        }
        public bool IsSelectedBnk
        {
            get
            {
                return this.isSelectedBnk;
            }
            set
            {
                this.isSelectedBnk = value;
                OnPropertyChanged("IsSelectedBnk");

                LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                // Reads the Bnk states of the selected location while this tab and the location
                // stay selected.
                locationScada?.ReadBnkStatesAsync(() => this.isSelectedBnk && locationScada.IsSelected);
            }
        }
        public bool IsSelectedUserAdministration
        {
            get
            {
                return this.isSelectedUserAdministration;
            }
            set
            {
                this.isSelectedUserAdministration = value;
                OnPropertyChanged("IsSelectedUserAdministration");

                LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                // User administration data is read for the selected LocationScada only. Any other
                // selection does nothing.
                locationScada?.ReadUserAdministrationAsync(() => this.isSelectedUserAdministration && locationScada.IsSelected);
            }
        }
        public bool IsSelectedPowerMgmt
        {
            get
            {
                return this.isSelectedPowerMgmt;
            }
            set
            {
                this.isSelectedPowerMgmt = value;
                OnPropertyChanged("IsSelectedPowerMgmt");

                LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                if (locationScada == null)
                {
                    return;
                }
                // Runnable only with both the tab selection and power-management access. A
                // deselected tab leaves the instance not runnable.
                locationScada.ConsumeGetGroupArray.IsRunnable = this.isSelectedPowerMgmt && locationScada.IsAccessPowerMgmt;
                // Queued on the session controller only when runnable and in the bReady state.
                if (locationScada.ConsumeGetGroupArray.IsRunnable && locationScada.ConsumeGetGroupArray.StateCom == MELTELIO.SCADA.Client.Protocol.Com.State.bReady)
                {
                    locationScada.SessionCtrl.EnqueueComInstance(locationScada.ConsumeGetGroupArray);
                }
            }
        }
        public bool IsSelectedScheduleWecCtrl
        {
            get
            {
                return this.isSelectedScheduleWecCtrl;
            }
            set
            {
                this.isSelectedScheduleWecCtrl = value;
                OnPropertyChanged("IsSelectedScheduleWecCtrl");

                LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                // Reads the WEC control schedule of the selected location.
                locationScada?.ReadScheduleWecCtrlAsync(() => this.isSelectedScheduleWecCtrl && locationScada.IsSelected);
            }
        }
        public bool IsSelectedScheduleSetpoint
        {
            get
            {
                return this.isSelectedScheduleSetpoint;
            }
            set
            {
                this.isSelectedScheduleSetpoint = value;
                OnPropertyChanged("IsSelectedScheduleSetpoint");

                LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                // Reads the setpoint schedule of the selected location.
                locationScada?.ReadScheduleSetpointAsync(() => this.isSelectedScheduleSetpoint && locationScada.IsSelected);
            }
        }
        public bool IsSelectedControlLog
        {
            get
            {
                return this.isSelectedControlLog;
            }
            set
            {
                this.isSelectedControlLog = value;
                OnPropertyChanged("IsSelectedControlLog");

                LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                // Reads the control log while this tab and the location stay selected.
                locationScada?.ReadControlLogAsync(() => this.isSelectedControlLog && locationScada.IsSelected);
            }
        }
        public bool IsSelectedDeviceParameterChanges
        {
            get
            {
                return this.isSelectedDeviceParameterChanges;
            }
            set
            {
                this.isSelectedDeviceParameterChanges = value;
                OnPropertyChanged("IsSelectedDeviceParameterChanges");

                LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                // Reads device parameter changes while this tab and the location stay selected.
                locationScada?.ReadDeviceParameterChangesAsync(() => this.isSelectedDeviceParameterChanges && locationScada.IsSelected);
            }
        }
        public bool IsSelectedCfgDeviceEventCtrl
        {
            get
            {
                return this.isSelectedCfgDeviceEventCtrl;
            }
            set
            {
                this.isSelectedCfgDeviceEventCtrl = value;
                OnPropertyChanged("IsSelectedCfgDeviceEventCtrl");

                LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                // Reads the device event control configuration of the selected location.
                locationScada?.ReadCfgDeviceEventCtrlAsync(() => this.isSelectedCfgDeviceEventCtrl && locationScada.IsSelected);
            }
        }
        public bool IsSelectedBatProtection
        {
            get
            {
                return this.isSelectedBatProtection;
            }
            set
            {
                this.isSelectedBatProtection = value;
                OnPropertyChanged("IsSelectedBatProtection");

                LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                // Reads battery protection data of the selected location.
                locationScada?.ReadBatProtectionAsync(() => this.isSelectedBatProtection && locationScada.IsSelected);
            }
        }
        public bool IsSelectedDeviceUpdate
        {
            get
            {
                return this.isSelectedDeviceUpdate;
            }
            set
            {
                this.isSelectedDeviceUpdate = value;
                OnPropertyChanged("IsSelectedDeviceUpdate");

                // Starts only on selection. The call passes no predicate, so it gets no stop
                // condition from this setter.
                if (this.isSelectedDeviceUpdate)
                {
                    LocationScada locationScada = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as LocationScada;
                    locationScada.ReadDeviceUpdateAsync();
                }
            }
        }
        public bool IsSelectedWecsOvervw
        {
            get
            {
                return this.isSelectedWecsOvervw;
            }
            set
            {
                this.isSelectedWecsOvervw = value;
                OnPropertyChanged("IsSelectedWecsOvervw");

                // The pattern match declares plGroupWec only when the selection is a plGroupWec,
                // so other tree items start no reads. The lambda captures this local, not the
                // tree's later selection.
                if ((Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem is plGroupWec plGroupWec)
                {
                    plGroupWec = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as plGroupWec; // 2021-07-14 important: for check before async-task
                    plGroupWec.ReadMeasurementsAsync(() => this.isSelectedWecsOvervw && plGroupWec.IsSelected);
                }
            }
        }
        public bool IsSelectedDeviceGroupAvailabilities
        {
            get
            {
                return this.isSelectedDeviceGroupAvailabilities;
            }
            set
            {
                this.isSelectedDeviceGroupAvailabilities = value;
                OnPropertyChanged("IsSelectedDeviceGroupAvailabilities");

                // Matches any selection that is a plGroup. The availability read is guarded by
                // this flag and that group's own IsSelected.
                if ((Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem is plGroup plGroup)
                {
                    plGroup.ReadAvailabilitiesAsync(() => this.isSelectedDeviceGroupAvailabilities && plGroup.IsSelected);
                }
            }
        }
        public bool IsSelectedWecsDataCurrent
        {
            get
            {
                return this.isSelectedWecsDataCurrent;
            }
            set
            {
                this.isSelectedWecsDataCurrent = value;
                OnPropertyChanged("IsSelectedWecsDataCurrent");

                // Current aggregations are read only for a plGroupWec selection.
                if ((Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem is plGroupWec plGroupWec)
                {
                    plGroupWec = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as plGroupWec; // 2021-07-14 important: for check before async-task
                    plGroupWec.ReadAggregationsCurrentAsync(() => this.isSelectedWecsDataCurrent && plGroupWec.IsSelected);
                }
            }
        }
        public bool IsSelectedAggregations
        {
            get
            {
                return this.isSelectedAggregations;
            }
            set
            {
                this.isSelectedAggregations = value;
                OnPropertyChanged("IsSelectedAggregations");

                // Starts two aggregation reads, for devices and for averages. Both stop through
                // the same predicate once the tab or the group is deselected.
                if (((Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem is plGroupWec plGroupWec))
                { 
                    plGroupWec = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as plGroupWec; // 2021-07-14 important: for check before async-task
                    plGroupWec.ReadAggregationsDevicesAsync(()=> this.isSelectedAggregations && plGroupWec.IsSelected);
                    plGroupWec.ReadAggregationsAvgAsync(() => this.isSelectedAggregations && plGroupWec.IsSelected);
                }
            }
        }
        public bool IsSelectedAggregationsCurrent
        {
            get
            {
                return this.isSelectedAggregationsCurrent;
            }
            set
            {
                this.isSelectedAggregationsCurrent = value;
                OnPropertyChanged("IsSelectedAggregationsCurrent");

                // Only a plType selection starts the read. The predicate reads the flag through
                // its getter, which returns the same field that was assigned above.
                if ((Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem is plType plType)
                {
                    plType = (Application.Current.MainWindow as WindowMainApp).TreeViewLocs.SelectedItem as plType; // 2021-07-14 important: for check before async-task
                    plType.ReadAggregationsCurrentAsync(() => this.IsSelectedAggregationsCurrent && plType.IsSelected);
                }
            }
        }
    }
}
