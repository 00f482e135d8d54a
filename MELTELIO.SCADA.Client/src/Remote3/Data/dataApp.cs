/*
 * Implements the application-level commands of the client's main data context: editing and saving
 * settings, update checks and installs, exit confirmation, password expiry and change, logout, and
 * loading configuration and user files. Most commands open a Dialog with a view model and then act
 * through the dialog's commands or the values it leaves behind. Several of them save Settings
 * through SerializeAppSettingAsync. Password handling runs from CheckPasswordExpiration into a
 * loop of GetIsPwdValid checks and ChangePwdAsync calls; a successful change re-reads the site
 * files through ReadSiteDbAsync and replaces the stored credential. DeserializeFilesAsync fills
 * CfgScada and other shared state from the program directory and the local application data
 * directory, guarding each file read separately so one bad file is logged and skipped.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;
using MELTELIO.SCADA.ClientEssp;
using MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync;
using MELTELIO.SCADA.ClientEssp.ServiceSiam;
using MELTELIO.SCADA.ClientEssp.Siam;
using MELTELIO.SCADA.Commons;
using MELTELIO.SCADA.Commons.Cryptography;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Commons.PasswordPolicy;
using MELTELIO.SCADA.Model;
using MELTELIO.SCADA.Remote3;
using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.Util;
using MELTELIO.SCADA.ViewModel;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Docking;
using JsonSerializer = System.Text.Json.JsonSerializer;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public partial class dataApp : DataContext
    {
        #region commands
        private void AppEditSettingsGet()
        {
            // The dialog edits a new AppSetting built from the current Settings. Settings itself
            // is replaced only when AppEditSettingsExe runs through CmdAppEditSettingsExe.
            Dialog.Show(GetTransl("Edit settings"), CmdAppEditSettingsExe, new ViewModel.AppSetting(new AppSetting(Settings)));
        }
        private async Task AppEditSettingsExe()
        {
            // Reads the edited settings back from the dialog's view model. These must be taken
            // before Settings is overwritten, because the language comparison below needs both the
            // old and the new values.
            applicationRemote app = Application.Current as applicationRemote;
            AppSetting settings = (Dialog.Content as ViewModel.AppSetting).Settings;
            // The live map provider is updated only when the ContLocs resource exists and is a
            // contLocs; otherwise the new provider takes effect only through the saved settings.
            if (app.Resources["ContLocs"] is contLocs)
            {
                (app.Resources["ContLocs"] as contLocs).PlColLiveMap.SetProvider(settings.MapProvider);
            }
            // Settings still holds the old values here, so this compares the new language with the
            // one in use. The culture, the chart titles and the CfgScada bindings are refreshed
            // only when the language actually changes.
            if (settings.Language != Settings.Language)
            {
                SetLanguage(settings.Language);
                // Cached event texts are discarded when switching to or from "de"; a change
                // between two other languages keeps them.
                if (settings.Language == "de" || Settings.Language == "de")
                    CfgScada.TxtsEvt.Clear();
                ChartMgmt.SetTitles();
                // CfgScada is set to null and then restored, raising a notification each time, so
                // views bound to it go through a change of value and read the configuration again
                // under the new language.
                cfgScada backup = CfgScada;
                CfgScada = null;
                OnPropertyChanged(nameof(CfgScada));
                CfgScada = backup;
                OnPropertyChanged(nameof(CfgScada));
            }
            // The new settings are stored only after the language handling, and they are written
            // to disk after that.
            Settings = settings;
            await SerializeAppSettingAsync();
        }

        private void AppCfgsParam()
        {
            Dialog.Show(GetTransl("Parameter configurations"), new ViewModel.cfgsParam(CfgScada.ParamCfgsVers));
        }

        private async Task UserRoleInfoAsync()
        {
            // RunLastingFunctionAync wraps the service call; a null result means no role
            // information is available, and then no dialog is shown.
            var roleInfo = await RunLastingFunctionAync("User roles", () => MgmtSIAM.GetUserRoleInfoAsync());
            if (roleInfo != null)
            {
                Dialog.Show(GetTransl("User roles"), new ViewModel.UserLimits(roleInfo));
            }
        }

        private void UpdateCheck(object isUpdateCheckManual)
        {
            // Update checks run only for users with update access (the menu's rule); for all
            // other users this method does nothing.
            if (Login.IsAccessUpdate)
            {
                // The parameter is cast to bool, so callers must pass a boxed bool. The manual
                // flag is also kept in a field for use after the download completes.
                this.isUpdateCheckManual = (bool)isUpdateCheckManual;
                bool canCheck = this.isUpdateCheckManual;
                DateTime dateTimeNow = DateTime.Now;

                // A manual check always proceeds. An automatic check proceeds only when
                // UpdateCheck is not Never and the interval since the last check has passed, or
                // when no check has been recorded yet.
                if (!this.isUpdateCheckManual && Settings.UpdateCheck != updateCheck.Never)
                {
                    if (Settings.DateTimeUpdateCheck == null)
                        canCheck = true;
                    else
                    {
                        // Example: if the last check was at 08:00 and the setting is Day, a start
                        // at 07:59 on the next day does not check, but a start at 08:01 does. Any
                        // value the switch does not handle leaves canCheck false.
                        switch (Settings.UpdateCheck)
                        {
                            case updateCheck.Day:
                                canCheck = dateTimeNow > Settings.DateTimeUpdateCheck.Value.AddDays(1);
                                break;
                            case updateCheck.Month:
                                canCheck = dateTimeNow > Settings.DateTimeUpdateCheck.Value.AddMonths(1);
                                break;
                        }
                    }
                }
                if (canCheck)
                {
                    // The check time is recorded and saved before the download starts, so the next
                    // interval counts from this attempt whether or not the download succeeds.
                    Settings.DateTimeUpdateCheck = dateTimeNow;
                    SerializeAppSettingAsync();
                    // The update information file is downloaded into the local application data
                    // directory. Its result is handled in DownloadFileCompletedUpdateCheck, and
                    // the progress dialog offers CmdUpdateDownloadCancel.
                    webClient.DownloadFileCompleted += DownloadFileCompletedUpdateCheck;
                    webClient.DownloadProgressChanged += DownloadProgressChanged;
                    webClient.DownloadFileAsync(
                        new Uri(Settings.FilePathUpdateCheck + Settings.FileNameUpdateCheck),
                        string.Format(
                        "{0}{1}{2}",
                        PathDirectoryLocalApp,
                        Path.DirectorySeparatorChar,
                        Settings.FileNameUpdateCheck));
                    Progress = new SCADA.ViewModel.Progress() { Message = GetTransl("The current version is determined.") };
                    Dialog.Show(GetTransl("Update"), null, CmdUpdateDownloadCancel, Progress);
                }
            }
        }
        /// <summary>
        /// Downloads the setup file named by the release information, from the same base path used
        /// for the update check.
        /// </summary>
        private void UpdateInstall()
        {
            applicationRemote app = Application.Current as applicationRemote;
            webClient.DownloadFileCompleted += DownloadFileCompletedUpdateInstall;
            webClient.DownloadProgressChanged += DownloadProgressChanged;
            // The setup file is saved in the program's directory, where the completion handler
            // decrypts and starts it.
            webClient.DownloadFileAsync(new Uri(app.DataApp.Settings.FilePathUpdateCheck + release.FileNameSetup), ExecDir + "\\" + release.FileNameSetup);
            // The progress dialog is shown after the download has started; DownloadProgressChanged
            // updates it.
            Progress = new SCADA.ViewModel.Progress() { Message = GetTransl("The installation file is downloaded.") };
            Dialog.Show(GetTransl("Update"), null, CmdUpdateDownloadCancel, Progress);
        }

        private void AppExit()
        {
            // Closing the main window starts the normal exit path, where GetIsExitApp can ask for
            // confirmation.
            Application.Current.MainWindow.Close();
        }

        /// <summary>
        /// Returns true without asking when IsCfmExitApp is off. Otherwise isExitApp becomes
        /// whatever the Yes or No command of the confirmation dialog last set.
        /// </summary>
        public bool GetIsExitApp()
        {
            bool isExitApp = true;

            if (Settings.IsCfmExitApp)
            {
                // The dialog's view model is built on Settings and can switch off future
                // confirmations. The old value is kept so settings are saved only when that option
                // actually changed.
                bool isCfmExitAppOld = Settings.IsCfmExitApp;
                Dialog.Show(
                    GetTransl("Confirmation"),
                    new RelayCommand(param =>
                    {
                        isExitApp = true;
                    }),
                    new RelayCommand(param =>
                    {
                        isExitApp = false;
                    }),
                    GetTransl("Yes"),
                    GetTransl("No"),
                    new ViewModel.cfmExitApp(new ViewModel.AppSetting(Settings)));
                if (Settings.IsCfmExitApp != isCfmExitAppOld)
                    SerializeAppSettingAsync();
            }
            return isExitApp;
        }

        /// <summary>
        /// After a login attempt, asks for or forces a password change. An authenticated user whose
        /// password has an expiration date is warned and may choose to change it. An expired
        /// password forces the change. Any other failure only shows the error.
        /// </summary>
        private async Task CheckPasswordExpiration(ResultAuthSiam resultAuth, login login)
        {
            bool isPwdChange = false;
            string explPasswdPolicy;

            if (resultAuth.IsAuthenticated())
            {
                if (resultAuth.PasswordExpiration != null)
                {
                    // The warning also says when the current password breaks the password policy;
                    // otherwise that part is empty.
                    explPasswdPolicy = Policy.IsPasswordValid(login.Password) != PolicyViolation.NoViolation ?
                        GetTransl("The password does not correspond with the policy.") + "\n" : "";
                    Dialog.Show(
                    GetTransl("Password"),
                        new RelayCommand(param => { isPwdChange = true; }),
                        new ViewModel.passwordExpire(
                            explPasswdPolicy,
                            resultAuth.PasswordExpiration.Value));
                }
            }
            else if (resultAuth.IsPasswordChangeExpired())
            {
                // A forced change starts the change loop directly; the error text explains why.
                isPwdChange = true;
                ShowError("Please change the password now !", resultAuth.GetTxtsError());
            }
            else
            {
                ShowError("The login failed.", resultAuth.GetTxtsError());
            }
            if (isPwdChange)
            {
                PasswordEdit = new ViewModel.passwordEdit();
                bool isChanged = false;
                bool isCancel = false;
                // The change dialog repeats until the user cancels or a change succeeds. A failed
                // change that returns false shows the dialog again.
                while (!isCancel && !isChanged)
                {
                    // The confirm command can run only while GetIsPwdValid accepts the entered
                    // passwords, and it resets isCancel to false for each pass through the loop.
                    Dialog.Show(
                        GetTransl("User login"),
                        new RelayCommand(
                            param => { isCancel = false; },
                            param => { return GetIsPwdValid(PasswordEdit); }
                            ),
                        new RelayCommand(param => { isCancel = true; }),
                        PasswordEdit);
                    // ChangePwdAsync throws when the service reports an error; it is run through
                    // RunLastingFunctionAync with a translated title.
                    if (!isCancel)
                    {
                        isChanged = await RunLastingFunctionAync(GetTransl("Changing password"), async () =>
                        {
                            return await ChangePwdAsync(login);
                        });
                    }
                }
                // After a successful change the authentication result is marked as having no
                // challenge error, so callers can treat the login as complete.
                if (isChanged)
                {
                    resultAuth.AuthStatusPasswdAuthChall = ClientEssp.ServiceSiam.AuthStatus.NoError;
                }
            }
        }

        /// <summary>
        /// Loads the shared site database and the user's personal site list from the local
        /// application data directory. A missing file leaves the matching property as it was.
        /// Returns true whenever it does not throw.
        /// </summary>
        private async Task<bool> ReadSiteDbAsync(login loginArgs)
        {
            string filePath = Path.Combine(PathDirectoryLocalApp, ConfigurationManager.AppSettings["FileNameSiteDb"]);
            if (File.Exists(filePath))
            {
                using FileStream fileStream = new FileStream(filePath, FileMode.Open);
                LocationSync = await JsonSerializer.DeserializeAsync<SiteDb>(fileStream);
            }
            // The personal file is named after the login user name, e.g. user "abc" reads
            // abc.json.
            string filePathPersonal = Path.Combine(PathDirectoryLocalApp, loginArgs.UserName + ".json");
            if (File.Exists(filePathPersonal))
            {
                using FileStream fileStream = new FileStream(filePathPersonal, FileMode.Open);
                LocsPersonal = await JsonSerializer.DeserializeAsync<Dictionary<uint, Site>>(fileStream);
                // The WEC item list is rebuilt only when a personal site list was loaded.
                SetItemsWec();
            }
            return true;
        }

        /// <summary>
        /// Checks the new password in order: not empty, equal to its confirmation, and accepted by
        /// the policy. The first failing check sets the hint text.
        /// </summary>
        private bool GetIsPwdValid(ViewModel.passwordEdit pwdEdit)
        {
            bool isValid = false;
            string txtIndication = null;

            // An empty new password is invalid but shows no hint, so the dialog starts without an
            // error message.
            if (!string.IsNullOrEmpty(pwdEdit.sNew))
            {
                if (pwdEdit.sNew == pwdEdit.sConfirm)
                {
                    PolicyViolation policyViolation = Policy.IsPasswordValid(pwdEdit.sNew);
                    if (policyViolation == PolicyViolation.NoViolation)
                    {
                        isValid = true;
                    }
                    else
                    {
                        txtIndication = GetTransl(Policy.GetTxtPolicyViolation(policyViolation));
                    }
                }
                else
                {
                    txtIndication = GetTransl("The passwords are not equal.");
                }
            }
            // The hint is assigned on every call, so a hint from an earlier failed check is
            // cleared once the input becomes valid or empty.
            Dialog.TxtIndication = txtIndication;
            return isValid;
        }

        /// <summary>
        /// Sends the hardlock serial, the old password and the new password from PasswordEdit to
        /// the service. Returns true on success and throws on a service error or any status other
        /// than Success, so it never returns false.
        /// </summary>
        private async Task<bool> ChangePwdAsync(login login)
        {
            bool isChanged = false;
            ResultFunc<ChangePasswdResult> resultFunc = await MgmtSIAM.Session.CallServiceFuncAsync(
                () => { return MgmtSIAM.Session.Client.ChangePasswdAsync(new ChangePasswdParameter() { HardLockSerial = (ulong)login.Hardlock.Serial, OldPassword = login.Password, NewPassword = PasswordEdit.sNew }); });
            if (!resultFunc.GetIsError())
            {
                if (resultFunc.Object.Status == ChangePasswdStatus.Success)
                {
                    // The site files are re-read after the change; ReadSiteDbAsync uses only the
                    // user name from login.
                    await ReadSiteDbAsync(login);
                    isChanged = true;
                    // Both the login object and the session credential get the new password, so
                    // later service calls authenticate with it.
                    login.Password = PasswordEdit.sNew;
                    MgmtSIAM.Session.Credential.Password = login.Password.ToSecureString();
                    base.ShowResult(GetTransl("The password is changed."));
                }
                else
                {
                    throw new Exception(GetTransl("Error") + " " + resultFunc.Object.Status.ToString());
                }
            }
            else
            {
                throw new Exception(GetTransl(resultFunc.GetTxtsError()));
            }
            return isChanged;
        }
        /// <summary>
        /// Saves the docking layout, then clears the user's sites, session and service managers,
        /// and returns to the geo view. A non-null argument starts a new login afterwards; its
        /// value is not used.
        /// </summary>
        private void UserLogout(object loginAfter)
        {
            // The layout is saved before the docking panes are hidden.
            SaveLayout((Application.Current.MainWindow as Ui.WindowMainApp).Docking);
            HideDocking();
            CmdLocationAction.Execute(LocationAction.Remove);
            Login = null;
            this.SessionUser = null;
            this.MgmtSIAM = null;
            this.MgmtSMDB = null;
            this.MgmtForecastProvider = null;
            LocationSync = null;
            LocsPersonal = null;
            // Called after LocsPersonal is cleared so the WEC items no longer show the logged-out
            // user's sites.
            SetItemsWec();
            IsSelectedGeoView = true;

            if (loginAfter != null)
            {
                CmdUserLogin.Execute(null);
            }
        }
        /// <summary>
        /// Writes the docking layout to the layout file in the local application data directory,
        /// replacing any existing file. Errors are logged and not passed on, so logout and exit
        /// continue.
        /// </summary>
        public void SaveLayout(RadDocking docking)
        {
            try
            {
                using (FileStream fileStream = new FileStream(
                    string.Concat(((Application.Current as applicationRemote).DataApp).PathDirectoryLocalApp,
                    Path.DirectorySeparatorChar, ConfigurationManager.AppSettings["FileNameLayout"]), FileMode.Create))
                {
                    docking.SaveLayout(fileStream);
                }
            }
            catch (Exception ex)
            {
                Util.Logger.LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Reads the configuration files from the program directory first, then the user's local
        /// files. Each file is read in its own try block, so a missing or broken file logs its
        /// message and the remaining files are still read. Some properties get an empty default
        /// when their file could not be read.
        /// </summary>
        private async Task DeserializeFilesAsync()
        {
            try
            {
                CfgScada.CfgCharCurve = BinarySerialization.Read<CfgCharCurve>(
                Path.Combine(ExecDir, ConfigurationManager.AppSettings["FileNameCharCurveDefintion"]));
            }
            catch (Exception ex)
            {
                Logger.LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, ex.Message);
            }

            try
            {
                using FileStream fileStream = new FileStream(
                Path.Combine(ExecDir, ConfigurationManager.AppSettings["FileNameDataKey"]), FileMode.Open);
                CfgScada.DataPairKeys = await JsonSerializer.DeserializeAsync<Dictionary<string, uint>>(fileStream);
            }
            catch (Exception ex)
            {
                Logger.LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, ex.Message);
            }

            try
            {
                CfgScada.CfgDataLog = JsonConvert.DeserializeObject<CfgDataLog>(File.ReadAllText(
                     Path.Combine(ExecDir, ConfigurationManager.AppSettings["FileNameDataLoggerDefinition"])));
            }
            catch (Exception ex)
            {
                Logger.LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, ex.Message);
            }

            try
            {
                using FileStream fileStream = new FileStream(
                    Path.Combine(ExecDir, ConfigurationManager.AppSettings["FileNameLegacyMappingSignal"]), FileMode.Open);
                CfgScada.LegacyMappingSignals = await JsonSerializer.DeserializeAsync<Dictionary<string, string>>(fileStream);
            }
            catch (Exception ex)
            {
                Logger.LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, ex.Message);
            }

            try
            {
                using FileStream fileStream = new FileStream(
                    Path.Combine(ExecDir, ConfigurationManager.AppSettings["FileNameLegacyParameter"]), FileMode.Open);
                CfgScada.OldParaCfgTxts = await JsonSerializer.DeserializeAsync<Dictionary<ControlType, Dictionary<string, Dictionary<double, string>>>>(fileStream);
            }
            catch (Exception ex)
            {
                Logger.LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, ex.Message);
            }

            try
            {
                using FileStream fileStream = new FileStream(
                    Path.Combine(ExecDir, ConfigurationManager.AppSettings["FileNameValueTextDictionaries"]), FileMode.Open);


                // The value text file uses camelCase property names, so the serializer is told to
                // match them.
                IEnumerable<ValueTextDictionary> valueTextDictionaries = await JsonSerializer.DeserializeAsync<IEnumerable<ValueTextDictionary>>(fileStream, new JsonSerializerOptions()
                {
                    PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                });

                // The dictionary is created before it is filled. If an entry fails (for example
                // two texts with the same value in one dictionary, which makes ToDictionary
                // throw), the entries read before it stay and the error is logged.
                _valueTextDictionaries = new Dictionary<string, Dictionary<int, string>>();

                foreach (ValueTextDictionary dic in valueTextDictionaries)
                {
                    // Entries with the same Id replace earlier ones; each maps a numeric value to
                    // its text.
                    _valueTextDictionaries[dic.Id] = dic.ValueTexts.ToDictionary(item => item.Value,
                        item => item.Text);
                }
            }
            catch (Exception ex)
            {
                Logger.LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, ex.Message);
            }

            #region read local data

            #region aus Local-App-Data-Ordner

            try
            {
                string filePath = Path.Combine(PathDirectoryLocalApp, ConfigurationManager.AppSettings["FileNameTriggerLoggerApps"]);
                if (File.Exists(filePath))
                {
                    using (XmlReader reader = XmlReader.Create(filePath))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(List<TriggerLoggerApp>));
                        MgmtTriggerLoggerApp.TriggerLoggerApps = (List<TriggerLoggerApp>)serializer.Deserialize(reader);
                    }
                    // The first trigger logger app read becomes the current one; an empty or
                    // missing list leaves the current one unchanged.
                    if (MgmtTriggerLoggerApp.TriggerLoggerApps != null && MgmtTriggerLoggerApp.TriggerLoggerApps.Count > 0)
                    {
                        MgmtTriggerLoggerApp.TriggerLoggerApp = MgmtTriggerLoggerApp.TriggerLoggerApps[0];
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, ex.Message);
            }

            try
            {
                string filePath = Path.Combine(PathDirectoryLocalApp, ConfigurationManager.AppSettings["FileNamePersUi"]);
                if (File.Exists(filePath))
                {
                    PersistenceUi = BinarySerialization.Read<persistenceUi>(filePath);
                }
            }
            catch (Exception ex)
            {
                Logger.LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, ex.Message);
            }
            // A persistence object without chart keys is treated like a missing one and replaced
            // with a new one.
            if (PersistenceUi?.KeysChartSel == null)
            {
                PersistenceUi = new persistenceUi();
            }

            try
            {
                string filePathPlantParameterFavourites = Path.Combine(PathDirectoryLocalApp, ConfigurationManager.AppSettings["FileNamePlantParameterFavourites"]);
                if (File.Exists(filePathPlantParameterFavourites))
                {
                    PlantParameterFavourites = BinarySerialization.Read<Dictionary<ControlType, HashSet<ushort>>>(filePathPlantParameterFavourites);
                }
            }
            catch (Exception ex)
            {
                Logger.LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, ex.Message);
            }
            // Favourites start empty when the file is missing or unreadable, so later code can use
            // the dictionary without null checks.
            if (PlantParameterFavourites == null)
            {
                PlantParameterFavourites = new Dictionary<ControlType, HashSet<ushort>>();
            }

            try
            {
                string filePath = Path.Combine(PathDirectoryLocalApp, ConfigurationManager.AppSettings["FileNameChannelMgmt"]);
                if (File.Exists(filePath))
                {
                    // The channel file is opened read-only with shared read access and
                    // asynchronous I/O, and it is closed once ReadChannelMgmt returns.
                    using (FileStream fileStream = new FileStream(
                        filePath, FileMode.Open, FileAccess.Read, FileShare.Read, BUFFER_SIZE_FILE_READ, useAsync: true))
                    {
                        ReadChannelMgmt(fileStream);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, ex.Message);
            }

            try
            {
                string filePathParamCfgs = Path.Combine(PathDirectoryLocalApp, ConfigurationManager.AppSettings["FileNameParamCfgs"]);
                if (File.Exists(filePathParamCfgs))
                {
                    CfgScada.ParamCfgsVers = BinarySerialization.Read<Dictionary<ControlType, ParamCfgsVers>>(filePathParamCfgs);
                }
            }
            catch (Exception ex)
            {
                Logger.LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, ex.Message);
            }
            // Parameter configurations also fall back to an empty dictionary; the configurations
            // dialog uses this property.
            if (CfgScada.ParamCfgsVers == null)
            {
                CfgScada.ParamCfgsVers = new Dictionary<ControlType, ParamCfgsVers>();
            }

            try
            {
                string filePath = Path.Combine(PathDirectoryLocalApp, ConfigurationManager.AppSettings["FileNameControlLogDescriptions"]);
                if (File.Exists(filePath))
                {
                    CfgScada.ControlLogDescriptions = BinarySerialization.Read<Versionable<Dictionary<ushort, ControlLogDescription>>>(filePath);
                }
            }
            catch (Exception ex)
            {
                Logger.LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, ex.Message);
            }

            try
            {
                string filePath = Path.Combine(PathDirectoryLocalApp, ConfigurationManager.AppSettings["FileNameControlLogInterfaces"]);
                if (File.Exists(filePath))
                {
                    CfgScada.ControlLogInterfaces = BinarySerialization.Read<Versionable<Dictionary<ushort, ControlLogInterface>>>(filePath);
                }
            }
            catch (Exception ex)
            {
                Logger.LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, ex.Message);
            }

            try
            {
                string filePath = Path.Combine(PathDirectoryLocalApp, ConfigurationManager.AppSettings["FileNameControlLogEnums"]);
                if (File.Exists(filePath))
                {
                    CfgScada.ControlLogEnums = BinarySerialization.Read<Versionable<Dictionary<ushort, Dictionary<double, ControlLogEnum>>>>(filePath);
                }
            }
            catch (Exception ex)
            {
                Logger.LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, ex.Message);
            }
            try
            {
                // These last two files are located through GetFilePath instead of a fixed
                // directory.
                string filePathParamCfgValues = GetFilePath(ConfigurationManager.AppSettings["FileNameParameterCfgsValues"]);
                if (File.Exists(filePathParamCfgValues))
                {
                    CfgScada.MgmtParamCfgValue = JsonConvert.DeserializeObject<MgmtParamCfgValue>(
                        File.ReadAllText(filePathParamCfgValues));
                }
            }
            catch (Exception ex)
            {
                Logger.LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, ex.Message);
            }

            try
            {
                string filePathGroupsParameter = GetFilePath(ConfigurationManager.AppSettings["FileNameGroupsParameter"]);
                if (File.Exists(filePathGroupsParameter))
                {
                    using (FileStream fileStream = new FileStream(filePathGroupsParameter, FileMode.Open))
                    {
                        CfgScada.GroupsParameter = await JsonSerializer.DeserializeAsync<Dictionary<byte, Dictionary<byte, PlantParameterMainGroup>>>(fileStream);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogWriter.Log(Commons.LogWrapper.LogLevel.ERROR, ex.Message);
            }
            #endregion

            #endregion
        }
        /// <summary>
        /// Counts down once per timer tick and stops the timer when the counter reaches zero or
        /// less. Example: starting at 3, the third tick sets it to 0 and stops the timer.
        /// </summary>
        void DispTimerLoginEnabledTick(object sender, EventArgs evtArgs)
        {
            CntLoginEnabled--;
            if (CntLoginEnabled <= 0)
                dispTimerLoginEnabled.Stop();
        }

        /// <summary>
        /// Sets the UI thread culture, loads the translations for the language from the language
        /// file in the program directory, and then replaces EnumProvider so it is built after the
        /// new translations are loaded.
        /// </summary>
        private void SetLanguage(string language)
        {
            Application.Current.Dispatcher.Thread.CurrentCulture = new CultureInfo(language);
            GetLanguage(language, String.Concat(ExecDir, Path.DirectorySeparatorChar, ConfigurationManager.AppSettings["FileNameLanguage"]));
            this.EnumProvider = new EnumProvider(this);
        }

        /// <summary>
        /// Returns the translated error text for a ResultAuthSiam; for any other object, including
        /// null, it returns null.
        /// </summary>
        public string GetTxtResultAuth(object resultAuth)
        {
            string txt = null;
            if (resultAuth is ResultAuthSiam)
            {
                txt = GetTransl((resultAuth as ResultAuthSiam).GetTxtsError());
            }
            return txt;
        }
    }
}
