/*
 * Keeps the per-user SSH session history in a file encrypted with a key taken from the login
 * password, and drives the location dialogs, location groups, connecting by SCADA id or serial
 * number, the update check and install, and JSON and encrypted serialization. Most features are
 * split into a "Get" method, which builds a view model, keeps it in a field and shows it with a
 * command, and an "Exe" method, which that command runs on confirmation and which reads the same
 * field. Connections all end in AddProcessConnect with a ProcessConnect and its conArgs. The
 * update check stores the parsed release in a field, which the install handler later reads for the
 * setup file name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
using System.Xml.Serialization;

using MELTELIO.SCADA.Model;
using MELTELIO.SCADA.Remote3;
using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.Remote3.Ssh;
using MELTELIO.SCADA.Util;
using MELTELIO.SCADA.View;
using MELTELIO.SCADA.ViewModel;
using MELTELIO.SCADA.Client.Remote3;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using ConTcpIp = MELTELIO.SCADA.Client.Remote3.ViewModel.ConTcpIp;
using SessionSsh = MELTELIO.SCADA.Remote3.Ssh.SessionSsh;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public partial class dataApp : DataContext
    {
        #region SSH-Session-Methods
        /// <summary>
        /// Loads the history from "&lt;user&gt;.his", appends the optional session, keeps only
        /// sessions whose DateTimeEnd is after now, and rewrites the file only when a session was
        /// added or removed. Example: 3 stored, 1 ended, none added gives cnt 3 &gt; 2, so the 2
        /// remaining are written back.
        /// </summary>
        public List<SessionSsh> GetSessionSshCurrent(SessionSsh sessionSshAdd = null)
        {
            string pathFile = Path.Combine(PathDirectoryLocalApp, $"{Login.UserName}.his");
            var sessionsSsh = DeSerializeFromCryptedFile<List<SessionSsh>>(pathFile);

            // Null means either no file or a file that could not be decrypted or deserialized, so
            // in both cases an empty history is written in its place.
            if (sessionsSsh == null)
            {
                // Create Session history
                sessionsSsh = new List<SessionSsh>();
                SerializeToCryptedFile(pathFile, sessionsSsh);
            }

            if (sessionSshAdd != null)
                sessionsSsh.Add(sessionSshAdd);

            int cnt = sessionsSsh.Count;
            // An added session that has already ended is dropped here too, though the file is
            // still rewritten because sessionSshAdd is set.
            sessionsSsh = sessionsSsh.Where(session => session.DateTimeEnd > DateTime.Now).ToList();   // Select sessions that are not passé

            if (sessionSshAdd != null || cnt > sessionsSsh.Count)
                SerializeToCryptedFile(pathFile, sessionsSsh);

            return sessionsSsh;
        }

        public void ShowUserSessionSshHistory(List<SessionSsh> sessionsSsh)
        {
            // Shown modeless with Show, so the caller continues while the history window stays
            // open.
            WindowContent window = new WindowContent()
            {
                Title = GetTransl("SSH session history"),
                Content = new Client.Remote3.ViewModel.HistorySessionSsh(sessionsSsh, Settings.FileNameClient, Settings.FileNameClientSftp),
                WindowState = WindowState.Normal,
                SizeToContent = SizeToContent.WidthAndHeight,
            };

            window.Show();
        }
        #endregion SSH-Session-Methods

        #region Location-Methods
        /// <summary>
        /// The connect dialog offers personal and, when present, synced locations as read-only. The
        /// last confirmed selection and connection are restored only if that location is still
        /// among the selectable sources, otherwise the dialog starts without them.
        /// </summary>
        private void LocConGet()
        {
            Dictionary<uint, Site> locsSync = LocationSync?.Locations;

            locCon = new locCon(LocsPersonal, locsSync)
            {
                oIsReadOnly = true
            };

            if (locConGetPrev != null)
            {
                if (locConGetPrev.LocationSel != null)
                {
                    if (locCon.LocsSourceSel.ContainsKey(locConGetPrev.LocationSel.Value.Key))
                    {
                        locCon.LocationSel = locConGetPrev.LocationSel;
                        locCon.ConArgs.Connection = locConGetPrev.ConArgs.Connection;
                    }
                }
            }

            Dialog.Show(GetTransl("Connect location"), CmdLocConExe, locCon);
        }

        /// <summary>
        /// Runs on confirmation of the connect dialog; LocationSel must be set, since its Value is
        /// read without a check. locCon is kept as locConGetPrev only after AddProcessConnect
        /// returns, so the next dialog preselects it.
        /// </summary>
        private async Task LocConExe()
        {
            uint siteIdCon = locCon.LocationSel.Value.Key;

            ProcessConnect proc = new ProcessConnect((int)siteIdCon) { Desc = locCon.LocationSel.Value.Value.Region };
            proc.Progress.Message += siteIdCon;
            await AddProcessConnect(proc, locCon.ConArgs);
            locConGetPrev = locCon;
        }

        private void ExecuteLocationActionAll(LocationAction locationAction)
        {
            if (locationAction == LocationAction.Remove)
            {
                // ToList copies the conLoc items first, so removing them does not change the
                // collection while it is being enumerated.
                var locsBlack = MgmtContent[0].ItemsContent.Where(item => item is conLoc).ToList();
                if (locsBlack.Any())
                {
                    foreach (var locBlack in locsBlack)
                        MgmtContent[0].ItemsContent.Remove(locBlack);
                }
            }

            // The action goes to every remaining Location through its command and cancels every
            // pending ProcessConnect; any other item type is left alone.
            foreach (var item in MgmtContent[0].ItemsContent)
            {
                if (item is Location loc)
                    loc.SessionCtrl.CmdLocationAction.Execute(locationAction);
                else if (item is ProcessConnect proc)
                    proc.Cancel(locationAction);
            }
        }

        /// <summary>
        /// Starts an add dialog with a fresh conParam marked as adding and one preselected SCADA
        /// TCP/IP connection with no host and port 4001; the field is read again by LocAddExe.
        /// </summary>
        private void LocAddGet()
        {
            conParamLocAddGet = new conParam();
            conParamLocAddGet.ConArgs.IsAdding = true;
            conParamLocAddGet.Connections.Add(new ConTcpIp(TypeService.Scada, null, 4001));
            conParamLocAddGet.ConArgs.Connection = conParamLocAddGet.Connections[0];
            Dialog.Show(GetTransl("Add location"), CmdLocAddExe, conParamLocAddGet);
        }

        private async Task LocAddExe()
        {
            ProcessConnect proc = new ProcessConnect(conParamLocAddGet.ConArgs.IdLocation);
            ConTcpIp conTcpIp = conParamLocAddGet.ConArgs.Connection;
            // The progress text names host and port, because a location being added may have no
            // known id yet.
            proc.Progress.Message += conTcpIp.NameHost + ":" + conTcpIp.Port;
            await AddProcessConnect(proc, conParamLocAddGet.ConArgs);
        }

        /// <summary>
        /// Edits the personal locations in "&lt;user&gt;.json"; if that file does not exist, no
        /// dialog opens.
        /// </summary>
        private async Task LocEditGet()
        {
            string pathFile = Path.Combine(PathDirectoryLocalApp, Login.UserName + ".json");

            if (File.Exists(pathFile))
            {
                Dictionary<uint, Site> locsPersonal;

                using (FileStream fileStream = new FileStream(pathFile, FileMode.Open))
                {
                    locsPersonal = await JsonSerializer.DeserializeAsync<Dictionary<uint, Site>>(fileStream);
                }

                locEdit = new locEdit(locsPersonal);
                Dialog.Show(GetTransl("Edit location"), CmdLocEditExe, locEdit);
            }
        }

        /// <summary>
        /// Applies the edited locations and refreshes the lists derived from them before the file
        /// is rewritten; FileMode.Create truncates, so the whole set is written anew.
        /// </summary>
        private async Task LocEditExe()
        {
            LocsPersonal = locEdit.LocsPersonal;
            SetItemsWec();
            SetSitesScadaGui();

            using (FileStream fileStream = new FileStream(Path.Combine(PathDirectoryLocalApp, Login.UserName + ".json"), FileMode.Create))
            {
                await JsonSerializer.SerializeAsync(fileStream, LocsPersonal, new JsonSerializerOptions { WriteIndented = true });
            }
        }
        #endregion Location-Methods

        #region Group-Methods
        /// <summary>
        /// Notifies once after clearing, so bound views empty, and once after the directory scan,
        /// which runs on a pool thread and lists group file names without extension.
        /// </summary>
        public async Task UpdateGroupsAsync()
        {
            Groups.Clear();
            Groups.OnCollectionChangedExpl();

            await Task.Run(() => Groups.AddRange(Directory.GetFiles(PathDirectoryLocalApp, "*." + EXTENSION_FILE_GROUP_LOCATION).Select(Path.GetFileNameWithoutExtension)));
            Groups.OnCollectionChangedExpl();
        }

        /// <summary>
        /// param is the group's file name without extension. Each id found in Locations with a
        /// SCADA port starts a connection, all running at once. Example: ids [7, 9], where only 7
        /// is known and has a SCADA port, gives one connection and one "not available"
        /// notification.
        /// </summary>
        private async Task LocGroupCon(object param)
        {
            List<uint> idLocations = null;

            using (FileStream fileStream = new FileStream(PathDirectoryLocalApp + Path.DirectorySeparatorChar + param + "." + EXTENSION_FILE_GROUP_LOCATION,
                FileMode.Open, FileAccess.Read, FileShare.Read, BUFFER_SIZE_FILE_READ, true))
            {
                try
                {
                    // The binder also admits uint[], but this cast turns such content into null,
                    // so it connects nothing and shows no notification.
                    idLocations = new BinaryFormatter { Binder = new BinderLocationGroup() }.Deserialize(fileStream) as List<uint>;
                }
                catch (Exception)
                {
                    ShowNotificaton("The file is invalid.");
                }
            }

            if (Locations != null)
            {
                if (idLocations != null)
                {
                    List<Task> tasks = new List<Task>();

                    foreach (var idLocation in idLocations)
                    {
                        if (Locations.TryGetValue(idLocation, out Site loc))
                        {
                            // Only the first connection carrying a SCADA port is used; a new
                            // ConTcpIp is built from its host and that port.
                            var conTcpIp = loc.ConnectionsTcpIp.FirstOrDefault(con => con.Ports.ContainsKey(TypeService.Scada));
                            if (conTcpIp != null)
                            {
                                ProcessConnect proc = new ProcessConnect((int)idLocation) { IsExpanded = false, Desc = loc.Region };
                                proc.Progress.Message = idLocation.ToString();
                                tasks.Add(AddProcessConnect(proc, new conArgs() { Connection = new ConTcpIp(TypeService.Scada, conTcpIp.NameHost, conTcpIp.Ports[TypeService.Scada]) }));
                            }
                            else
                            {
                                ShowNotificaton("The location has no TCP/IP connection.");
                            }
                        }
                        else
                        {
                            ShowNotificaton("The location is not available.");
                        }
                    }

                    // Waits for all connections; a failure in one surfaces only after all have
                    // finished.
                    await Task.WhenAll(tasks.ToArray());
                }
            }
            else
            {
                ShowNotificaton("The location data are not available.");
            }
        }

        /// <summary>
        /// Every location with a TCP/IP connection starts on the available side; confirming opens a
        /// save dialog through AddLocGroup.
        /// </summary>
        private void LocGroupAddGet()
        {
            locGroup locGroupAdd = new locGroup();
            foreach (var loc in GetLocationsIpAddress(Locations))
                locGroupAdd.Locations.Add(loc);

            Dialog.Show(GetTransl("Add location group"), new RelayCommand(param => AddLocGroup(locGroupAdd)), locGroupAdd);
        }

        private void LocGroupEditGet()
        {
            locGroup locGroupEdit;

            var ofd = new System.Windows.Forms.OpenFileDialog()
            {
                InitialDirectory = PathDirectoryLocalApp,
                Filter = ((applicationRemote)Application.Current).DataApp.GetTransl("Group") + " (." + EXTENSION_FILE_GROUP_LOCATION + ")|*." + EXTENSION_FILE_GROUP_LOCATION
            };

            // The file is read only when the dialog returns OK and the chosen path exists.
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK && File.Exists(ofd.FileName))
            {
                List<uint> idLocations = null;

                using (FileStream fileStream = new FileStream(ofd.FileName, FileMode.Open, FileAccess.Read, FileShare.Read, BUFFER_SIZE_FILE_READ, true))
                {
                    try
                    {
                        idLocations = new BinaryFormatter { Binder = new BinderLocationGroup() }.Deserialize(fileStream) as List<uint>;
                    }
                    catch (Exception x)
                    {
                        ShowError(x.Message);
                    }
                }

                if (idLocations != null)
                {
                    locGroupEdit = new locGroup();

                    if (Locations != null)
                    {
                        foreach (var loc in GetLocationsIpAddress(Locations))
                        {
                            // Ids that are not among the current TCP/IP locations appear on
                            // neither side, so saving drops them from the group.
                            if (idLocations.Contains(loc.Key))
                                locGroupEdit.LocationsGroup.Add(loc);
                            else
                                locGroupEdit.Locations.Add(loc);
                        }
                    }

                    // Saving writes back to the file that was opened.
                    Dialog.Show(GetTransl("Edit location group"), new RelayCommand(param => SaveLocGroup(locGroupEdit, ofd.FileName)), locGroupEdit);
                }
            }
        }

        private IEnumerable<KeyValuePair<uint, Site>> GetLocationsIpAddress(Dictionary<uint, Site> locations)
        {
            // The result is lazy; it is evaluated when the caller enumerates it.
            return locations.Where(loc => loc.Value.ConnectionsTcpIp.Count > 0);
        }

        private void AddLocGroup(locGroup locGroup)
        {
            var sfd = new System.Windows.Forms.SaveFileDialog()
            {
                InitialDirectory = PathDirectoryLocalApp,
                Filter = ((applicationRemote)Application.Current).DataApp.GetTransl("Group") + " (." + EXTENSION_FILE_GROUP_LOCATION + ")|*." + EXTENSION_FILE_GROUP_LOCATION
            };

            // Cancelling the save dialog discards the group without writing anything.
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                SaveLocGroup(locGroup, sfd.FileName);
        }

        private void SaveLocGroup(locGroup locGroup, string pathFileGroup)
        {
            using (FileStream fileStream = new FileStream(pathFileGroup, FileMode.Create))
            {
                // Writes only the keys of the grouped locations as a List<uint>, which is the type
                // BinderLocationGroup admits on reading; FileMode.Create overwrites an existing
                // group.
                new BinaryFormatter().Serialize(fileStream, locGroup.LocationsGroup.Select(item => item.Key).ToList());
            }
        }

        // Restricts the content of location group files to lists of location ids
        private sealed class BinderLocationGroup : SerializationBinder
        {
            /// <summary>
            /// Resolves the written name with throwOnError false, so an unknown type becomes null
            /// and ends in the exception below. That exception aborts Deserialize, and the callers
            /// catch it and report the file.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The formatter writes the framework's types under their mscorlib names, so the
                // name is resolved before it is compared.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);

                if (type == typeof(List<uint>))
                    return typeof(List<uint>);

                if (type == typeof(uint[]))
                    return typeof(uint[]);

                throw new SerializationException("Unexpected type in location group file: " + typeName);
            }
        }
        #endregion Group-Methods

        #region Navigate-Methods
        /// <summary>
        /// param must parse as an unsigned number and matches either a location key or the serial
        /// number of any device at a location. Example: "12345" that is the serial of a device at
        /// location 42 connects to 42. Text that does not parse, or a null Locations, does nothing.
        /// </summary>
        private async Task LocCon(object param)
        {
            // SCADA-Id
            uint idConParsed = 0;

            if (Locations != null && param != null && uint.TryParse(param.ToString(), out idConParsed))
            {
                // With no match FirstOrDefault yields the default pair, whose Key is 0, so 0 means
                // not found and a location keyed 0 cannot be reached this way.
                uint idLocation = Locations.FirstOrDefault(loc => loc.Key == idConParsed || loc.Value.Devices.Any(plant => plant.Value.SerialNumber == idConParsed)).Key;

                if (idLocation != 0)
                {
                    Site loc = Locations[idLocation];
                    conArgs conArgs = new conArgs();

                    if (loc.ConnectionsTcpIp.Count > 0)
                    {
                        // The terminal port is chosen only with terminal access and IsTerminalCon
                        // set; if no connection has it, there is no fallback to SCADA and the
                        // error dialog below appears.
                        if (Login.IsAccessTerminal && IsTerminalCon)
                        {
                            var conTcpIp = loc.ConnectionsTcpIp.FirstOrDefault(con => con.Ports.ContainsKey(TypeService.Terminal));
                            if (conTcpIp != null)
                                conArgs.Connection = new ConTcpIp(TypeService.Terminal, conTcpIp.NameHost, conTcpIp.Ports[TypeService.Terminal]);
                        }
                        else
                        {
                            var conTcpIp = loc.ConnectionsTcpIp.FirstOrDefault(con => con.Ports.ContainsKey(TypeService.Scada));
                            if (conTcpIp != null)
                                conArgs.Connection = new ConTcpIp(TypeService.Scada, conTcpIp.NameHost, conTcpIp.Ports[TypeService.Scada]);
                        }
                    }

                    if (conArgs.Connection != null)
                    {
                        ProcessConnect proc = new ProcessConnect((int)idLocation) { Desc = loc.Region };
                        proc.Progress.Message += ((int)idLocation).ToString();
                        // IdCon and IsTerminalCon are reset before connecting, so the terminal
                        // choice applies to this one request only.
                        IdCon = null;
                        IsTerminalCon = false;
                        await AddProcessConnect(proc, conArgs);
                    }
                    else
                    {
                        Dialog.Show(GetTransl("Error"), GetTransl("No connection available for SCADA id.") + " " + idLocation.ToString());
                    }
                }
                else
                {
                    ShowError("SCADA id. or serial no. not found.");
                }
            }
        }

        /// <summary>
        /// The sites the menu offers to open the web GUI of: those of <see cref="Locations"/> with a
        /// TCP/IP connection, set anew where the locations change (login, add, edit, sync).
        /// </summary>
        public void SetSitesScadaGui()
        {
            // Copies the filtered entries into a new dictionary; it is null when Locations is
            // null.
            SitesScadaGui = Locations?.Where(loc => loc.Value.ConnectionsTcpIp.Count > 0).ToDictionary(loc => loc.Key, loc => loc.Value);
        }

        private void OpenScadaGui()
        {
            try
            {
                // Takes the host of the site's first TCP/IP connection with a fixed port 8086;
                // UseShellExecute hands the https URL to the system's default handler.
                Process.Start(new ProcessStartInfo
                {
                    FileName = "https://" + SiteScadaGuiOpen.ConnectionsTcpIp[0].NameHost + ":8086/",
                    ErrorDialog = true,
                    UseShellExecute = true
                });
            }
            catch (Exception x)
            {
                ShowError("Opening of SCADA GUI failed", x.Message);
            }
        }

        /// <summary>
        /// Joins the two endpoint URIs with a newline only when both exist; a missing one adds
        /// nothing, since concatenating null yields nothing. Example: both give "a\nb", only SMDB
        /// gives "b".
        /// </summary>
        private void HelpInfo()
        {
            string uriSiam = MgmtSIAM?.Session.GetUriEndpoint();
            string uriSmds = MgmtSMDB?.Session.GetUriEndpoint();
            string uriEndpoints = uriSiam;
            if (uriEndpoints != null && uriSmds != null)
                uriEndpoints += "\n";

            uriEndpoints += uriSmds;

            Dialog.Show(GetTransl("Information"), new AppInfo(Name, Version, uriEndpoints));
        }
        #endregion Navigate-Methods

        #region Update-Methods
        private void DownloadFileCompletedUpdateCheck(object sender, AsyncCompletedEventArgs evtArgs)
        {
            // The handlers are detached first, so the same webClient can later download the setup
            // with the install handler instead.
            webClient.DownloadFileCompleted -= DownloadFileCompletedUpdateCheck;
            webClient.DownloadProgressChanged -= DownloadProgressChanged;
            Dialog.Content = null;
            Progress = null;

            // A cancelled download ends silently, without any dialog.
            if (!evtArgs.Cancelled)
            {
                if (evtArgs.Error == null)
                {
                    // Cleared so a release from an earlier check is not shown or installed again
                    // if parsing fails.
                    release = null;
                    string pathFileUpdate = $"{PathDirectoryLocalApp}{System.IO.Path.DirectorySeparatorChar}{Settings.FileNameUpdateCheck}";

                    using (XmlReader reader = XmlReader.Create(pathFileUpdate))
                    {
                        try
                        {
                            release = new XmlSerializer(typeof(Release)).Deserialize(reader) as Release;
                        }
                        catch (InvalidOperationException)
                        {
                            try
                            {
                                // A second attempt with the root element named "release" is made
                                // when the first deserialization reports an
                                // InvalidOperationException.
                                release = new XmlSerializer(typeof(Release), new XmlRootAttribute("release")).Deserialize(reader) as Release;
                            }
                            catch (Exception)
                            {
                                Dialog.Show(GetTransl("Error"), GetTransl("The determination of the current version failed"));
                            }
                        }
                        catch (Exception)
                        {
                            Dialog.Show(GetTransl("Error"), GetTransl("The determination of the current version failed"));
                        }
                    }

                    // Delete update-file
                    if (System.IO.File.Exists(pathFileUpdate))
                        System.IO.File.Delete(pathFileUpdate);

                    if (release != null)
                    {
                        applicationRemote app = (applicationRemote)Application.Current;
                        Version version = new Version((int)release.AppVersion.Major, (int)release.AppVersion.Minor, (int)release.AppVersion.Build);

                        // App-version is newer
                        if (version > app.DataApp.Version)
                        {
                            string txtUpdate = GetTransl("The latest version") + " (" + release.AppVersion.Major + "." + release.AppVersion.Minor + "." + release.AppVersion.Build + ") " +
                                GetTransl("Will be downloaded and installed") + ".\n\n";

                            if (release.IsUpdateRequired)
                                txtUpdate += GetTransl("The update is required") + ".\n\n";

                            // Determine translation of release's description
                            string txtDesc = null;
                            // The UI thread culture's language wins and ends the loop; otherwise
                            // the first "en" entry is kept. Example: entries [en, de] with a
                            // German UI take en first, then de replaces it.
                            foreach (var item in release.Description)
                            {
                                if (item.Culture == Application.Current.Dispatcher.Thread.CurrentCulture.TwoLetterISOLanguageName)
                                {
                                    txtDesc = item.Value;
                                    break;
                                }
                                else if (txtDesc == null && item.Culture == "en")
                                {
                                    txtDesc = item.Value;
                                }
                            }

                            if (txtDesc != null)
                                txtUpdate += GetTransl("Description") + ":\n" + txtDesc;

                            // When the update is required, no cancel command is passed, so only
                            // install is offered.
                            RelayCommand cmdCancel = release.IsUpdateRequired ? null : new RelayCommand();
                            Dialog.Show(GetTransl("Update"), CmdUpdateInstall, cmdCancel, txtUpdate);
                        }
                        else if (isUpdateCheckManual)
                        {
                            Dialog.Show(GetTransl("Information"), GetTransl("No newer version available"));
                        }
                    }
                }
                else
                {
                    Dialog.Show(GetTransl("Error"), GetTransl("The connection to the server failed."));
                }
            }
        }

        /// <summary>
        /// Needs release from the check handler for the setup's file name. It decrypts the download
        /// with AesKey and AesIV into "tmp", replaces the encrypted file with the decrypted one,
        /// starts it and shuts down the app. Any failure along the way is shown as an error.
        /// </summary>
        private void DownloadFileCompletedUpdateInstall(object sender, AsyncCompletedEventArgs evtArgs)
        {
            webClient.DownloadFileCompleted -= DownloadFileCompletedUpdateInstall;
            webClient.DownloadProgressChanged -= DownloadProgressChanged;
            Dialog.Content = null;
            Progress = null;

            if (!evtArgs.Cancelled)
            {
                if (evtArgs.Error == null)
                {
                    // Decrypt file
                    try
                    {
                        string path = ExecDir + "\\" + release.FileNameSetup;
                        string pathDecrypted = ExecDir + "\\tmp";

                        AesManaged aesProvider = new AesManaged
                        {
                            Key = AesKey,
                            IV = AesIV
                        };

                        CryptoStream cryptoStream = new CryptoStream(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, BUFFER_SIZE_FILE_READ, true),
                            aesProvider.CreateDecryptor(), CryptoStreamMode.Read);

                        FileStream fileStream = new FileStream(pathDecrypted, FileMode.Create);
                        // ReadByte returns -1 at the end of the decrypted stream; each other value
                        // is one byte from 0 to 255.
                        int data = cryptoStream.ReadByte();
                        while (data != -1)
                        {
                            fileStream.WriteByte((byte)data);
                            data = cryptoStream.ReadByte();
                        }
                        cryptoStream.Close();
                        fileStream.Close();

                        // Delete encrypted file
                        File.Delete(path);

                        // Rename decrypted file
                        File.Move(pathDecrypted, path);

                        // Start setup and close application
                        Process.Start(path);
                        // The app exits right after the setup process is started.
                        Application.Current.Shutdown();
                    }
                    catch (Exception x)
                    {
                        ShowError(GetTransl("Error"), GetTransl("Update failed.") + " " + x.Message);
                    }
                }
                else
                {
                    Dialog.Show(GetTransl("Error"), GetTransl("The connection to the server failed."));
                }
            }
        }

        private void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs evtArgs)
        {
            // ProgressPercentage runs from 0 to 100; both completion handlers detach this handler
            // before they clear Progress.
            Progress.Value = evtArgs.ProgressPercentage;
        }
        #endregion Update-Methods

        #region User-Methods
        private void UserLoginFailed(string sMessage)
        {
            // The counter is set to 5 before the timer starts; per the comment below, a new login
            // is allowed only once the timer runs out.
            CntLoginEnabled = 5;

            // Start timer, a new login is only allowed after its timeout
            dispTimerLoginEnabled.Start();

            Dialog.Show(GetTransl("Error"), sMessage);
        }
        #endregion User-Methods

        #region Serialize
        public async Task SerializeAppSettingAsync()
        {
            try
            {
                // The file name comes from the FileNameAppSetting entry of the app configuration;
                // any failure, including a missing entry, ends in an error dialog.
                using (FileStream fileStream = new FileStream(Path.Combine(PathDirectoryLocalApp, ConfigurationManager.AppSettings["FileNameAppSetting"]), FileMode.Create))
                {
                    await JsonSerializer.SerializeAsync(fileStream, Settings, new JsonSerializerOptions { WriteIndented = true });
                }
            }
            catch (Exception ex)
            {
                Dialog.Show(GetTransl("Error"), ex.Message);
            }
        }

        public async Task SerializeSiteDbAsync()
        {
            // Unlike the settings writer, any IO or serialization failure propagates to the
            // caller.
            using (FileStream fileStream = new FileStream(Path.Combine(PathDirectoryLocalApp, ConfigurationManager.AppSettings["FileNameSiteDb"]), FileMode.Create))
            {
                await JsonSerializer.SerializeAsync(fileStream, LocationSync, new JsonSerializerOptions { WriteIndented = true });
            }
        }

        /// <summary>
        /// Binary-serializes obj through an AES stream whose key comes from the current login
        /// password; disposing the stream writes out the final block.
        /// </summary>
        public void SerializeToCryptedFile(string filePath, object obj)
        {
            using (CryptoStream cryptoStream = GetCryptoStream(filePath, Login.Password, CryptoStreamMode.Write))
            {
                if (cryptoStream != null)
                    new BinaryFormatter().Serialize(cryptoStream, obj);
                else
                    Dialog.Show(GetTransl("Error"), GetTransl("The file could not be saved"));
            }
        }

        /// <summary>
        /// Returns default(T) for a missing file and for any failure while deserializing, including
        /// a different password, so callers see null for a reference type either way.
        /// </summary>
        public T DeSerializeFromCryptedFile<T>(string filePath)
        {
            T obj = default;

            if (File.Exists(filePath))
            {
                using (CryptoStream cryptoStream = GetCryptoStream(filePath, Login.Password, CryptoStreamMode.Read))
                {
                    if (cryptoStream != null)
                    {
                        try
                        {
                            obj = (T)new BinaryFormatter().Deserialize(cryptoStream);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        Dialog.Show(GetTransl("Error"), GetTransl("The file could not be decrypted."));
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// The key is the SHA-256 hash of two bytes per password character, in the order
        /// BitConverter gives them; on a little-endian machine "Ab" gives 41 00 62 00. The 32-byte
        /// hash gives a 256-bit key, and the IV is always AesIV.
        /// </summary>
        private CryptoStream GetCryptoStream(string filePath, string password, CryptoStreamMode cryptStrMode)
        {
            CryptoStream cryptoStream = null;
            List<byte> bytePass = new List<byte>();
            byte cntBytePass = 0;
            AesManaged aesProvider;

            // Create a decryption key from pass input string
            foreach (char charPass in password)
            {
                bytePass.Add(BitConverter.GetBytes(charPass)[0]);
                cntBytePass++;

                bytePass.Add(BitConverter.GetBytes(charPass)[1]);
                cntBytePass++;
            }

            // Setup AES provider
            aesProvider = new AesManaged
            {
                Padding = PaddingMode.Zeros
            };

            // In read mode the stream is null when the file is missing. With zero padding the
            // decrypted data may end in extra zero bytes, which lie beyond the serialized object.
            if (cryptStrMode == CryptoStreamMode.Read)
            {
                if (File.Exists(filePath))
                {
                    cryptoStream = new CryptoStream(new FileStream(filePath, FileMode.Open), aesProvider.CreateDecryptor(new SHA256Managed().ComputeHash(bytePass.ToArray()), AesIV), cryptStrMode);
                }
            }
            else
            {
                // Writing creates any missing directory and truncates an existing file.
                if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));

                cryptoStream = new CryptoStream(new FileStream(filePath, FileMode.Create), aesProvider.CreateEncryptor(new SHA256Managed().ComputeHash(bytePass.ToArray()), AesIV), cryptStrMode);
            }

            return cryptoStream;
        }
        #endregion Serialize
    }
}
