/*
 * Opens a session to a remote location and builds its client-side model while this progress entry
 * stands in the location tree. RunAsync puts the entry at the top of the first management content,
 * then runs ConnectLocationAsync (socket, TLS and key table), the terminal or SCADA session setup,
 * and SetLocationAsync, which swaps the entry for the finished Location. The SCADA setup reads
 * server facts, rights, process ids and plant configs, refreshes cached definition files on disk,
 * and turns each plant config into group, type and plant nodes. Optional reads go through
 * RunFunctionAsync, which shows failures as notifications and returns a default, but rethrows
 * socket and I/O errors so they end the connect unless a surrounding catch takes them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Commons.Cryptography;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Commons.LogWrapper;
using MELTELIO.SCADA.Remote3;
using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.RemoteCom.Service;
using MELTELIO.SCADA.Util;
using MELTELIO.SCADA.ViewModel;
using Telerik.Windows.Controls.Map;
using static MELTELIO.SCADA.Client.Remote3.Data.Calculator;
using static MELTELIO.SCADA.Remote3.Site.Site;
using Range = MELTELIO.SCADA.RemoteCom.Service.Range;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// A tree item that stands for a location while it connects. RunAsync is called once after
    /// construction; Location and Progress then carry the result and the visible progress of each
    /// step.
    /// </summary>
    public class ProcessConnect : itemContent
    {
        public ProcessConnect(int id) : base(id)
        {
            // The location connected shows its plant groups in the tree; a group connect asks for its
            // locations closed (LocGroupCon).
            IsExpanded = true;
            // The message ends with a space after the translated text so a name can follow it.
            // Progress exists from here on, before RunAsync starts; the connect steps later raise
            // its value from 20 to 100.
            Progress = new Progress { Message = (Application.Current as applicationRemote).DataApp.GetTransl("Connecting to") + " " };
        }

        /// <summary>
        /// Runs the whole connect for the given arguments: creates the location, connects the
        /// transport, sets up the session for the location class, puts the location into the tree
        /// and finally checks TLS expiry. Every exception is handled here: the progress entry goes
        /// away and, unless the session holds a LocationAction, an error dialog explains the
        /// failure.
        /// </summary>
        public async Task RunAsync(conArgs conArgs)
        {
            dataApp dataApp = (Application.Current as applicationRemote).DataApp;

            // The progress entry goes to index 0 so it shows at the top while connecting;
            // SetLocationAsync on success, or the catch below on failure, removes it again.
            dataApp.MgmtContent[0].ItemsContent.Insert(0, this);

            try
            {
                if (conArgs.Connection != null)
                {
                    // Scada and Terminal each get their own location class, built with the same
                    // Connection and a starting id of 0 that the server's id replaces later.
                    switch (conArgs.Connection.TypeService)
                    {
                        case TypeService.Scada:
                            Location = new LocationScada(0, conArgs.Connection);
                            break;
                        case TypeService.Terminal:
                            Location = new LocationTerminal(0, conArgs.Connection);
                            break;
                    }
                }
                else
                {
                    // Without a Connection a LocationScada is still built; ConnectLocationAsync
                    // then opens no socket and goes straight to starting the session and
                    // exchanging the key table.
                    Location = new LocationScada(0, conArgs.Connection);
                }

                // Runs first because it installs the stream and accepts the key table before any
                // session request such as authentication is made.
                await ConnectLocationAsync(Location, conArgs);

                if (Location is LocationTerminal locTerminal)
                {
                    await CreateLocationTerminalSessionAsync(locTerminal, conArgs);

                    // The keep-alive task is stored, not awaited, so it keeps running after
                    // RunAsync returns. SCADA locations get their background task in
                    // SetLocationAsync instead.
                    locTerminal.TaskKeepAlive = locTerminal.KeepAliveAsync();
                }

                if (Location is LocationScada locSCADA)
                {
                    await CreateLocationSCADASessionAsync(locSCADA, conArgs);
                }

                // Swaps the progress entry for the finished location and, for SCADA, starts its
                // keep-alive or event reader; it also stores a new personal site when
                // conArgs.IsAdding is set.
                await SetLocationAsync(Location, conArgs.IsAdding);

                if (Location is LocationScada loc)
                {
                    // Notification and IsShowNotificaten are filled near the end of the SCADA
                    // setup, and only when CanAcquireNotification holds.
                    if (loc.Notification != null && loc.IsShowNotificaten == true)
                    {
                        dataApp.ShowResult(loc.Notification.Message);
                    }
                }

                if (Location.IsAccessCertificateTls)
                {
                    // TlsInfo is read only for locations whose IsAccessCertificateTls is set, and
                    // only after the location already sits in the tree.
                    await Location.SessionCtrl.RunActionAsync(async () =>
                    {
                        Location.TlsInfo = await Location.SessionCtrl.AcquireTlsInfoAsync();
                    });

                    // The warning is for a certificate that is still valid but ends in under 30
                    // days. Example: NotAfter 10 days ahead gives a notification; 45 days ahead,
                    // or already past, gives none. Both checks use UTC now, and a missing TlsInfo
                    // or certificate skips the check.
                    if (Location.TlsInfo?.Certificate?.DateTimeNotAfter is DateTime dateTimeNotAfter && dateTimeNotAfter > DateTime.UtcNow &&
                        Location.TlsInfo?.Certificate?.DateTimeNotAfter is DateTime dateTimeNotAfter2 &&
                        (dateTimeNotAfter2 - DateTime.UtcNow) < TimeSpan.FromDays(30))
                    {
                        dataApp.ShowNotificaton($"{dataApp.GetTransl("The TLS certificate will soon expire:")} {Location.TlsInfo.Certificate.DateTimeNotAfter}");
                    }
                }
            }
            catch (Exception ex)
            {
                // The progress entry is removed on every failure, including a cancel from the
                // expired-certificate dialog.
                dataApp.MgmtContent[0].ItemsContent.Remove(this);

                // The conLoc entry and the error dialog appear only when the session has recorded
                // no LocationAction; with one recorded, the failure ends after removing the
                // progress entry.
                if (!Location.SessionCtrl.LocationAction.HasValue)
                {
                    if (Location.Connection != null)
                    {
                        // A conLoc entry with this item's id, the location's connection and this
                        // item's description takes the top place that the progress entry had.
                        dataApp.MgmtContent[0].ItemsContent.Insert(0, new conLoc(iId, Location.Connection) { Desc = Desc });
                    }

                    string message = dataApp.GetTransl("The connection to the location has failed.") + "\n";

                    if (ex is ServiceException serviceException)
                    {
                        // For a ServiceException the translated message and the error code cast to
                        // byte are added. Example: code 5 yields "message: 5" on its own line.
                        // Other exceptions add nothing beyond the fixed text.
                        message += "\n" + dataApp.GetTransl(serviceException.Message) + ": " + ((byte)serviceException.ErrorCode).ToString();
                    }

                    message += "\n";

                    dataApp.Dialog.Show(dataApp.GetTransl("Error"), message);
                }
            }
        }

        /// <summary>
        /// Opens the transport and prepares the session. With a Connection it connects TCP,
        /// negotiates TLS and may ask the user about an expired certificate; without one it skips
        /// straight to starting the session. Progress ends at 30.
        /// </summary>
        private async Task ConnectLocationAsync(Location location, conArgs conArgs)
        {
            dataApp dataApp = (Application.Current as applicationRemote).DataApp;

            if (conArgs.Connection != null)
            {
                var connection = conArgs.Connection;

                // Both timeouts are 60000 ms, so a blocking read or write on this client gives up
                // after a minute; ConnectAsync itself is not bound by them.
                location.SessionCtrl.TcpClient = new TcpClient { ReceiveTimeout = 60000, SendTimeout = 60000 };

                await location.SessionCtrl.TcpClient.ConnectAsync(connection.NameHost, connection.Port);

                // The plain network stream is stored first; it is replaced by the TLS stream only
                // after the certificate check below passes.
                location.SessionCtrl.Stream = location.SessionCtrl.TcpClient.GetStream();

                try
                {
                    var tlsConnClient = new MELTELIO.SCADA.RemoteCom.Service.MgmtTls(false);

                    // The item id goes to the TLS helper as uint, and the last argument depends on
                    // the location class: terminals pass one fixed name, SCADA locations another.
                    var sslStream = await tlsConnClient.GetSslStreamAsync((uint)iId, location.SessionCtrl.Stream, location is LocationTerminal ? "SCADASH" : "SCADA");

                    // The dialog appears only when the certificate is outside its validity period
                    // and no ignore window is active. A DateTimeToIgnoreExpiredCertificate in the
                    // past, or none at all, shows the dialog again.
                    if (tlsConnClient.CertificateNotTimeValid is bool notTimeValid && notTimeValid)
                    {
                        if (!dataApp.Settings.DateTimeToIgnoreExpiredCertificate.HasValue ||
                            dataApp.Settings.DateTimeToIgnoreExpiredCertificate < DateTime.Now)
                        {
                            var warningExpiredCertificate = new WarningExpiredCertificate();
                            // The dialog runs its commands later on the UI; this source lets the
                            // connect wait for whichever button is pressed, and TrySetResult keeps
                            // a second completion from throwing.
                            var certificateAccepted = new TaskCompletionSource<bool>();

                            dataApp.Dialog.Show(dataApp.GetTransl("Warning"), new RelayCommand(async param =>
                             {
                                 try
                                 {
                                     // When the user ticks ignore, further expired-certificate
                                     // warnings are suppressed for 30 days and the setting is
                                     // saved; the finally lets the connect resume even if saving
                                     // throws.
                                     if (warningExpiredCertificate.IsIgnoreWarning)
                                     {
                                         dataApp.Settings.DateTimeToIgnoreExpiredCertificate = DateTime.Now.AddDays(30);

                                         await dataApp.SerializeAppSettingAsync();
                                     }
                                 }
                                 finally
                                 {
                                     certificateAccepted.TrySetResult(true);
                                 }
                             }),
                             new RelayCommand(param =>
                             {
                                 // Declining sends LocationAction.Remove to the session through
                                 // Cancel and then completes the wait with false, which ends the
                                 // connect.
                                 Cancel(LocationAction.Remove);

                                 certificateAccepted.TrySetResult(false);
                             }),
                             warningExpiredCertificate);

                            if (!await certificateAccepted.Task)
                            {
                                // This OperationCanceledException is taken by the catch below and,
                                // like any TLS failure, rethrown as an ApplicationException
                                // carrying the secure-connection text and its own message.
                                throw new OperationCanceledException();
                            }
                        }
                    }

                    // The session switches to the encrypted stream only now, after the user has
                    // accepted or no warning was needed.
                    location.SessionCtrl.Stream = sslStream;
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(dataApp.GetTransl("A secure connection could not be established.") + "\n" + ex.Message);
                }
            }

            // Start runs on both paths, with or without a socket; the key table is then acquired,
            // installed and accepted in that order before any other request.
            location.SessionCtrl.Start();

            Progress.Value = 20;

            location.SessionCtrl.SetKeyTable(await location.SessionCtrl.AcquireKeyTableAsync());

            Progress.Value = 25;

            await location.SessionCtrl.AcceptKeyTableAsync();

            Progress.Value = 30;
        }

        /// <summary>
        /// Authenticates with the app login and reads config time, server, protocol version,
        /// location id and CfgSiam, moving Progress from 40 to 70. Unlike the SCADA setup, every
        /// read here is direct, so any failure ends the connect.
        /// </summary>
        private async Task CreateLocationTerminalSessionAsync(LocationTerminal locTerminal, conArgs conArgs)
        {
            applicationRemote appThis = Application.Current as applicationRemote;

            var userLevel = await locTerminal.SessionCtrl.AuthenticateAsync(new NetworkCredential(
                                                                    appThis.DataApp.Login.UserName,
                                                                    EncryptionHelper.ToSecureString(appThis.DataApp.Login.Password)),
                                                                    appThis.DataApp.Login.Level);

            // The stored level is the numerically larger of the server's answer and the login
            // level; since higher values are weaker, the weaker right is kept. Example: login 3
            // and server 5 give 5; login 3 and server 2 give 3.
            locTerminal.UserLevel = (uint)userLevel.Value <= (uint)appThis.DataApp.Login.Level.Value ? appThis.DataApp.Login.Level.Value : userLevel.Value;

            locTerminal.InstallCfgDateTime(await locTerminal.SessionCtrl.AcquireCfgDateTimeAsync());

            Progress.Value = 40;

            locTerminal.Server = await locTerminal.SessionCtrl.AcquireServerAsync();
            // Server and protocol version are set on both the location and its session.
            locTerminal.SessionCtrl.Server = locTerminal.Server;

            Progress.Value = 50;

            locTerminal.VersionProtocol = await locTerminal.SessionCtrl.AcquireVersionProtocolAsync();
            locTerminal.SessionCtrl.VersionProtocol = locTerminal.VersionProtocol;

            Progress.Value = 55;

            // The server's id replaces the 0 the location was built with; SetLocationAsync orders
            // the tree by it.
            locTerminal.iId = (int)(await locTerminal.SessionCtrl.AcquireIdAsync()).Value;

            Progress.Value = 60;

            locTerminal.CfgSiam = await locTerminal.SessionCtrl.AcquireCfgSiamAsync();

            Progress.Value = 70;
        }

        /// <summary>
        /// Authenticates, then reads server facts, process ids, plant configs, rights and cached
        /// definitions, and builds the plant tree. Optional reads go through RunFunctionAsync, so a
        /// failing one leaves its default and the connect goes on. Progress moves from 35 to 100.
        /// </summary>
        private async Task CreateLocationSCADASessionAsync(LocationScada locSCADA, conArgs conArgs)
        {
            applicationRemote appThis = Application.Current as applicationRemote;
            dataApp dataApp = appThis.DataApp;

            // IsUploadUser stays on the location; SetLocationAsync uses it to open the upload user
            // list.
            locSCADA.IsUploadUser = conArgs.IsUploadUser;

            NetworkCredential networkCredential = new NetworkCredential();
            UserLevel? uploadUserLevel = default;

            // A normal login sends the user's name, password and login level; an upload-user
            // connect sends the fixed name "Upload User" with the password from conArgs and no
            // level.
            if (!locSCADA.IsUploadUser)
            {
                networkCredential.UserName = dataApp.Login.UserName;
                uploadUserLevel = dataApp.Login.Level;

                networkCredential.SecurePassword = EncryptionHelper.ToSecureString(dataApp.Login.Password);
            }
            else
            {
                networkCredential.UserName = "Upload User";

                networkCredential.SecurePassword = EncryptionHelper.ToSecureString(conArgs.UploadUserPassword);
            }

            var userLevel = await locSCADA.SessionCtrl.AuthenticateAsync(networkCredential, uploadUserLevel);

            // Same rule as for terminals: the numerically larger of the granted level and the
            // login level is kept. The login level is used here even for an upload user.
            locSCADA.UserLevel = (uint)userLevel.Value <= (uint)dataApp.Login.Level.Value ? dataApp.Login.Level.Value : userLevel.Value;

            Progress.Value = 35;

            locSCADA.InstallCfgDateTime(await locSCADA.SessionCtrl.AcquireCfgDateTimeAsync());
            // CfgTimeChange goes through RunFunctionAsync, so a failure becomes a notification and
            // the property gets its type's default.
            locSCADA.CfgTimeChange = await this.RunFunctionAsync(() => locSCADA.SessionCtrl.AcquireCfgTimeChangeAsync());
            Progress.Value = 40;

            locSCADA.Server = await locSCADA.SessionCtrl.AcquireServerAsync();
            locSCADA.SessionCtrl.Server = locSCADA.Server;

            Progress.Value = 45;

            // The client description is sent only to servers newer than 2.39; a server at exactly
            // 2.39 is not asked.
            if (new Version("2.39") < locSCADA.Server.VersionServer.Version)
            {
                await locSCADA.SessionCtrl.ProvideClientDescriptionAsync(new ClientDescription(IdClient.Remote3, appThis.DataApp.Version));
            }

            locSCADA.SessionCtrl.IdsProcess = await (this.RunFunctionAsync(async () =>
            {
                return await locSCADA.SessionCtrl.AcquireIdsProcessAsync();
            }));
            // RunFunctionAsync yields null when the read fails, so an empty map takes its place;
            // the ContainsKey checks below then find no process and skip their features.
            if (locSCADA.SessionCtrl.IdsProcess == null)
            {
                locSCADA.SessionCtrl.IdsProcess = new Dictionary<string, Dictionary<string, byte>>();
            }
            // A REMOTE_COM_INI class with one instance of the same name at address 0 is added on
            // every connect, replacing any entry the server sent under that name.
            locSCADA.SessionCtrl.IdsProcess["REMOTE_COM_INI"] = new Dictionary<string, byte>();
            locSCADA.SessionCtrl.IdsProcess["REMOTE_COM_INI"]["REMOTE_COM_INI"] = (byte)0;

            Progress.Value = 50;

            // The server's location id replaces the constructor's 0; it keys the LocationSync and
            // personal site lookups and the tree order.
            locSCADA.iId = (int)(await this.RunFunctionAsync(async () =>
            {
                return await locSCADA.SessionCtrl.AcquireIdAsync();
            })).Value;

            Progress.Value = 55;

            // The server's name becomes the description; a matching site further down may replace
            // it.
            locSCADA.Desc = await this.RunFunctionAsync(async () =>
            {
                return await locSCADA.SessionCtrl.AcquireNameAsync();
            });
            Progress.Value = 60;

            // The bus communication version is kept on the session only, not on the location.
            locSCADA.SessionCtrl.VersionBusCom = await this.RunFunctionAsync(async () =>
            {
                return await locSCADA.SessionCtrl.AcquireVersionBusComAsync();
            });
            Progress.Value = 65;

            // On Esld and Esdd servers the protocol version depends on the server version: newer
            // than 2.30 asks the server and also reads CfgSiam, exactly 2.29 is fixed at 1.1, and
            // other versions leave VersionProtocol as it was.
            if (locSCADA.Server.OperatingSystem == RemoteCom.Dto.OperatingSystem.Esld || locSCADA.Server.OperatingSystem == RemoteCom.Dto.OperatingSystem.Esdd)
            {
                if (new Version("2.30") < locSCADA.Server.VersionServer.Version)
                {
                    locSCADA.VersionProtocol = await locSCADA.SessionCtrl.AcquireVersionProtocolAsync();
                    locSCADA.SessionCtrl.VersionProtocol = locSCADA.VersionProtocol;

                    locSCADA.CfgSiam = await locSCADA.SessionCtrl.AcquireCfgSiamAsync();
                }

                if (locSCADA.Server.VersionServer.Version == new Version("2.29"))
                {
                    locSCADA.VersionProtocol = new Version("1.1");
                }
            }

            Progress.Value = 70;

            // Plant configs are read block by block, and ctrlAddress tells each request where to
            // continue. It starts at 1 and grows by the number of configs received, so after a
            // first block of 10 the next request starts at 11.
            byte ctrlAddress = 1;
            var range = new Range(10, ushort.MaxValue);

            try
            {
                // A failure in any block ends the loop quietly; the configs already added stay in
                // PlantCfgs and the tree below is built from them.
                while (range.HasMoreBlocks())
                {
                    var items = await locSCADA.SessionCtrl.AcquireCfgsPlantAsync(range, locSCADA.VersionProtocol, ctrlAddress);
                    locSCADA.PlantCfgs.AddRange(items);

                    ctrlAddress += (byte)items.Count();
                }
            }
            catch (Exception)
            {
            }

            // Higher levels are weaker, so `<= Service2` means Service2 or a more privileged level.
            if (locSCADA.SessionCtrl.IdsProcess.ContainsKey("TRIGLOG") && locSCADA.UserLevel <= UserLevel.Service2)
            {
                // The trigger logger version is read only for Service2 or stronger users when a
                // TRIGLOG process exists; it later decides whether the channel file is downloaded.
                locSCADA.TrigLogVersion = await this.RunFunctionAsync(async () =>
                {
                    return await locSCADA.SessionCtrl.AcquireVersionTriggerLoggerAsync();
                });
            }

            Progress.Value = 85;

            // `>= Customer1` selects Customer1 or a weaker level. These are the customer rights that
            // the server grants for each feature.
            if (locSCADA.UserLevel >= UserLevel.Customer1)
            {
                // The start/stop right needs a PLANTCTR process; reset, parameter and control
                // authority rights are then queried only on Esld and Esdd servers.
                if (locSCADA.SessionCtrl.IdsProcess.ContainsKey("PLANTCTR"))
                {
                    locSCADA.IsStartStop = await this.RunFunctionAsync(async () =>
                    {
                        return await locSCADA.SessionCtrl.AcquireStartStopCustomerAsync();
                    });

                    if (locSCADA.Server.OperatingSystem == RemoteCom.Dto.OperatingSystem.Esld || locSCADA.Server.OperatingSystem == RemoteCom.Dto.OperatingSystem.Esdd)
                    {
                        locSCADA.IsResetSoftware = await this.RunFunctionAsync(async () =>
                        {
                            return await locSCADA.SessionCtrl.AcquireResetCustomerAsync();
                        });

                        if (locSCADA.SessionCtrl.IdsProcess.ContainsKey("PLANTPAR"))
                        {
                            locSCADA.IsSetParameter = await this.RunFunctionAsync(async () =>
                                 {
                                     return await locSCADA.SessionCtrl.AcquireSetParameterCustomerAsync();
                                 });

                            // The power parameter right is asked only when parameters may be set
                            // at all and the server is newer than 2.25.
                            if (locSCADA.IsSetParameter && new Version("2.25") < locSCADA.Server.VersionServer.Version)
                            {
                                locSCADA.IsSetParameterPower = await this.RunFunctionAsync(async () =>
                                {
                                    return await locSCADA.SessionCtrl.AcquireSetParameterPowerCustomerAsync();
                                });
                            }
                        }

                        // Control authority needs protocol 1.10 or later, and a null
                        // VersionProtocol skips it. Version compares parts as numbers, so 1.8
                        // counts as older than 1.10.
                        if (locSCADA.VersionProtocol != null && locSCADA.VersionProtocol >= new Version("1.10"))
                        {
                            locSCADA.PlantDevCtrlAuthority = await this.RunFunctionAsync(async () =>
                            {
                                return await locSCADA.SessionCtrl.AcquirePlantDevCtrlAuthorityAsync();
                            });
                        }
                    }
                }

                // The power consumption right depends only on a CONSUME process, on any operating
                // system, for Customer1 or weaker users.
                if (locSCADA.SessionCtrl.IdsProcess.ContainsKey("CONSUME"))
                {
                    locSCADA.IsSetPowerConsumptionMgmt = await this.RunFunctionAsync(async () =>
                    {
                        return await locSCADA.SessionCtrl.AcquireSetParameterPowerMgmtCustomerAsync();
                    });
                }
            }

            // The channel file is downloaded only for Service2 or stronger users, when the local
            // channel data is missing or older than the location's trigger logger version.
            // Example: local 1.2 and location 1.3 download; local 1.3 does not.
            if (locSCADA.UserLevel <= UserLevel.Service2 && locSCADA.TrigLogVersion != null && ((appThis.DataApp.ChannelMgmt == null) || (appThis.DataApp.ChannelMgmt.Version < locSCADA.TrigLogVersion)))
            {
                // Any failure in the download is swallowed; the connect carries on with the
                // channel data it had.
                try
                {
                    // The transfer takes two requests: FileTransferProc opens a download of file
                    // 0xa6 with the location's block size, and FileTransferFile then moves the
                    // content into a stream.
                    FileTransferProc fileTransferProc = new FileTransferProc("TRIGLOG");

                    fileTransferProc.SetFileTransfer(new FileTransfer()
                    {
                        IsDownload = true,
                        File = 0xa6,
                        ReqByteCntPerBlock = locSCADA.GetReqByteCntPerBlock()
                    });

                    await locSCADA.SessionCtrl.RequestComAsync(fileTransferProc);

                    var processErrCode = fileTransferProc.ProcessErrCode;

                    // When ProcessErrCode has a value, no file is created and the loaded channel
                    // data is left as it is.
                    if (!processErrCode.HasValue)
                    {
                        // FileMode.Create replaces the file named by the FileNameChannelMgmt app
                        // setting; the same stream is handed to the transfer, rewound to 0 and
                        // read back into the app's channel data.
                        using (var stream = new FileStream(Path.Combine(dataApp.PathDirectoryLocalApp, ConfigurationManager.AppSettings["FileNameChannelMgmt"]), FileMode.Create))
                        {
                            fileTransferProc.FileTransfer.FStream = stream;

                            var fileTransferFile = new FileTransferFile();
                            fileTransferFile.SetFileTransfer(fileTransferProc.FileTransfer);

                            await locSCADA.SessionCtrl.RequestComAsync(fileTransferFile);

                            stream.Position = 0;
                            dataApp.ReadChannelMgmt(stream);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            Progress.Value = 90;

            // Stays null unless the conditions below hold; UpdateMetaDataInfoAdditionalAsync is
            // called either way with this value and the file from the
            // FileNameInfoAdditionalDataDesc setting.
            Version infoAdditionalDataDesc = null;

            // Needs a PLANTEVENT process, a Developer or stronger user and protocol 1.60 or later.
            if (locSCADA.SessionCtrl.IdsProcess.ContainsKey("PLANTEVENT") && locSCADA.UserLevel <= UserLevel.Developer &&
                   locSCADA.VersionProtocol != null && locSCADA.VersionProtocol >= new Version("1.60"))
            {
                var versionStatusInfoAdditional = await this.RunFunctionAsync(async () =>
                {
                    return await locSCADA.SessionCtrl.AcquireVersionStatusInfoAdditionalAsync();
                });

                infoAdditionalDataDesc = versionStatusInfoAdditional.VersionDescription;
            }

            // A failed metadata update only shows a notification; the connect continues.
            try
            {
                await dataApp.MetaDataSync.UpdateMetaDataInfoAdditionalAsync(infoAdditionalDataDesc, System.IO.Path.Combine(dataApp.PathDirectoryLocalApp, ConfigurationManager.AppSettings["FileNameInfoAdditionalDataDesc"]), locSCADA);
            }
            catch (Exception)
            {
                dataApp.ShowNotificaton("Updating metadata for additional status / information data failed.");
            }

            if (locSCADA.Server.OperatingSystem == RemoteCom.Dto.OperatingSystem.Esld || locSCADA.Server.OperatingSystem == RemoteCom.Dto.OperatingSystem.Esdd)
            {
                // Up to 5 pending requests are allowed only for socket sessions on servers newer
                // than 2.21 with the always-sync setting off; otherwise CntMaxRequestsPending
                // keeps its value.
                if (locSCADA.SessionCtrl.TcpClient != null && !dataApp.Settings.IsAlwaySyncMode && new Version("2.21") < locSCADA.Server.VersionServer.Version)
                {
                    locSCADA.SessionCtrl.CntMaxRequestsPending = 5;
                }

                // The default stop gradient needs protocol 1.8 or later and a PLANTCTR process.
                if (locSCADA.VersionProtocol != null && locSCADA.VersionProtocol >= new Version("1.8") && locSCADA.SessionCtrl.IdsProcess.ContainsKey("PLANTCTR"))
                {
                    locSCADA.IsStopGradientDefault = await this.RunFunctionAsync(async () =>
                     {
                         return await locSCADA.SessionCtrl.AcquireStopGradientDefault();
                     });
                }

                // The cached parameter configs are compared with the versions the server reports
                // per control type; only missing or outdated types are read again, and the cache
                // file is written once at the end if any type was updated.
                if (locSCADA.SessionCtrl.IdsProcess.ContainsKey("PLANTPAR"))
                {
                    var cfg = false;

                    var paramCfgs = dataApp.CfgScada.ParamCfgsVers;

                    var versions = await this.RunFunctionAsync(async () =>
                    {
                        return await locSCADA.SessionCtrl.AcquireVersionsPlantParameterAsync();
                    });

                    foreach (var version in versions)
                    {
                        // Every reported version is recorded on the location even when no read
                        // follows; plant types and the PLANTPAR downloads use these keys later.
                        locSCADA.CtrlTypeParaCfgsVersions[version.Key] = version.Value;

                        ParamCfgsVers paramCfgsVers = null;
                        // A type without a cache entry gets an empty one with no version, which
                        // forces the read below.
                        if (!paramCfgs.TryGetValue(version.Key, out paramCfgsVers))
                        {
                            paramCfgsVers = new ParamCfgsVers();
                            paramCfgs[version.Key] = paramCfgsVers;
                        }

                        // Reads when the cached version is missing or lower. Example: cached 3.1
                        // with server 3.2 reads; cached 3.2 skips.
                        if (paramCfgsVers.Version == null || paramCfgsVers.Version < version.Value)
                        {
                            Progress.Message = $"{dataApp.GetTransl("Updating")} {((Application.Current.Resources["ControlTypeTxtConv"] as controlTypeTxtConv).Convert(version.Key, null, null, null)?.ToString())}" + "\n" +
                                dataApp.GetTransl("Parameter config.");

                            // The range variable is reused; the read delegate and the progress
                            // handler capture the variable itself, so both work on this new range.
                            range = new Range(10, 16);

                            var readItems = new ReadItems<CfgParameter, CfgParameter>(locSCADA.SessionCtrl,
                               async () =>
                               {
                                   return await locSCADA.SessionCtrl.AcquireCfgsParameterAsync(range, version.Key);
                               },
                                item => item,
                                "Parameter configuration",
                                range);

                            readItems.Items.CollectionChanged += (object sender, NotifyCollectionChangedEventArgs args) =>
                            {
                                // Each change to the item list sets the bar to the range's
                                // fraction done times 100.
                                Progress.Value = range.CalculateProgress() * 100;
                            };

                            // The read shows its own failure. A read that stopped before its
                            // last block stores nothing: the stored config and its version stay,
                            // so the config is requested again at the next connect.
                            try
                            {
                                await readItems.ControlReadAsync();
                            }
                            catch (Exception)
                            {
                            }

                            if (range.HasMoreBlocks())
                                continue;

                            // A complete read replaces the whole dictionary, keyed by each item's
                            // Key, so parameters the server no longer lists drop out of the cache.
                            paramCfgsVers.CfgsParameter = readItems.Items.ToDictionary(item => item.Key, item => item);
                            paramCfgsVers.Version = version.Value;

                            cfg = true;
                        }
                    }

                    // The whole cache, not just the updated types, is written to the file named by
                    // FileNameParamCfgs, and only when at least one type was fully read.
                    if (cfg)
                    {
                        BinarySerialization.Write(dataApp.PathDirectoryLocalApp + System.IO.Path.DirectorySeparatorChar + ConfigurationManager.AppSettings["FileNameParamCfgs"], paramCfgs);
                    }
                }
            }

            bool isLinux = false;

            // FARMCTR instances pick the farm controller model. IsEsdd is set on both the set and
            // get parameter objects before any instance name is checked.
            if (locSCADA.SessionCtrl.IdsProcess.TryGetValue("FARMCTR", out Dictionary<string, byte> idsFarmProcess))
            {
                locSCADA.CtrFarmSetPara.IsEsdd = locSCADA.Server.OperatingSystem == RemoteCom.Dto.OperatingSystem.Esdd;

                // The local ctrFarmSetPara refers to CtrFarmGetPara, so the LocCtrlParams and
                // presettings assigned below land on that object.
                var ctrFarmSetPara = locSCADA.CtrFarmGetPara;
                ctrFarmSetPara.IsEsdd = locSCADA.Server.OperatingSystem == RemoteCom.Dto.OperatingSystem.Esdd;

                // The switches only narrow down by length and by one character before matching
                // exact names. Names not listed are ignored. When several names are present, the
                // last one matched sets LocCtrlName, IsEditable and the farm requests' instance.
                foreach (var name in idsFarmProcess.Keys)
                {
                    if (name != null)
                    {
                        switch (name.Length)
                        {
                            case 8:
                                switch (name[7])
                                {
                                    case '1':
                                        switch (name)
                                        {
                                            // TABWEEK1 sets no operating values object; it gets an
                                            // empty presetting list and turns on value
                                            // presettings.
                                            case "TABWEEK1":
                                                locSCADA.LocCtrlName = dataApp.GetTransl("Farm control");
                                                locSCADA.IsEditable = true;
                                                locSCADA.SetInstanceFarmCtr(name);

                                                ctrFarmSetPara.LocCtrlSetValPresettings = new List<LocCtrlSetValPresetting>();
                                                locSCADA.IsSetValuePresettings = true;
                                                break;

                                            case "FARMCTR1":
                                                locSCADA.LocCtrlName = $"{dataApp.GetTransl("Farm regulation")} 1";
                                                locSCADA.IsEditable = true;
                                                locSCADA.SetInstanceFarmCtr(name);

                                                locSCADA.CtrFarmGetValue.LocCtrlOpVals = new LocCtrlOpValsFarmCtr1();
                                                ctrFarmSetPara.LocCtrlParams = new locCtrlParamsFarmCtr1();
                                                break;
                                        }
                                        break;

                                    case '2':
                                        switch (name)
                                        {
                                            case "FARMCTR2":
                                                locSCADA.LocCtrlName = $"{dataApp.GetTransl("Farm regulation")} 2";
                                                locSCADA.IsEditable = true;
                                                locSCADA.SetInstanceFarmCtr(name);

                                                locSCADA.CtrFarmGetValue.LocCtrlOpVals = new LocCtrlOpValsFarmCtr2();
                                                ctrFarmSetPara.LocCtrlParams = new locCtrlParamsFarmCtr2();
                                                break;
                                        }
                                        break;

                                    case '3':
                                        switch (name)
                                        {
                                            case "FARMCTR3":
                                                locSCADA.LocCtrlName = $"{dataApp.GetTransl("Farm regulation")} 3";
                                                locSCADA.IsEditable = true;
                                                locSCADA.SetInstanceFarmCtr(name);

                                                locSCADA.CtrFarmGetValue.LocCtrlOpVals = new LocCtrlOpValsFarmCtr3();
                                                ctrFarmSetPara.LocCtrlParams = new locCtrlParamsFarmCtr3();
                                                break;
                                        }
                                        break;

                                    case '4':
                                        switch (name)
                                        {
                                            case "FARMCTR4":
                                                locSCADA.LocCtrlName = $"{dataApp.GetTransl("Farm regulation")} 4";
                                                locSCADA.IsEditable = true;
                                                locSCADA.SetInstanceFarmCtr(name);

                                                locSCADA.CtrFarmGetValue.LocCtrlOpVals = new LocCtrlOpValsFarmCtr4();
                                                ctrFarmSetPara.LocCtrlParams = new locCtrlParamsFarmCtr4();
                                                break;
                                        }
                                        break;
                                }
                                break;

                            case 4:
                                switch (name[0])
                                {
                                    case 'M':
                                        switch (name)
                                        {
                                            case "MAN1":
                                                locSCADA.LocCtrlName = dataApp.GetTransl("Farm control");
                                                locSCADA.IsEditable = true;
                                                locSCADA.SetInstanceFarmCtr(name);

                                                ctrFarmSetPara.LocCtrlParams = new locCtrlParamsMan1Sub1();
                                                break;
                                        }
                                        break;

                                    case 'S':
                                        switch (name)
                                        {
                                            case "SUB1":
                                                locSCADA.LocCtrlName = dataApp.GetTransl("Farm control");
                                                // SUB1 is the only name here that leaves the
                                                // location not editable; it shares its parameter
                                                // class with MAN1.
                                                locSCADA.IsEditable = false;
                                                locSCADA.SetInstanceFarmCtr(name);

                                                ctrFarmSetPara.LocCtrlParams = new locCtrlParamsMan1Sub1();
                                                break;
                                        }
                                        break;
                                }
                                break;

                            case 7:
                                switch (name[6])
                                {
                                    case '1':
                                        switch (name)
                                        {
                                            case "APPCTR1":
                                                locSCADA.LocCtrlName = $"{dataApp.GetTransl("Apparent power regulation")} 1";
                                                locSCADA.IsEditable = true;
                                                locSCADA.SetInstanceFarmCtr(name);

                                                locSCADA.CtrFarmGetValue.LocCtrlOpVals = new LocCtrlOpValsAppCtr1();
                                                ctrFarmSetPara.LocCtrlParams = new locCtrlParamsAppCtr1();
                                                break;
                                        }
                                        break;

                                    case '2':
                                        switch (name)
                                        {
                                            case "APPCTR2":
                                                locSCADA.LocCtrlName = $"{dataApp.GetTransl("Apparent power regulation")} 2";
                                                locSCADA.IsEditable = true;
                                                locSCADA.SetInstanceFarmCtr(name);

                                                locSCADA.CtrFarmGetValue.LocCtrlOpVals = new LocCtrlOpValsAppCtr2();
                                                ctrFarmSetPara.LocCtrlParams = new locCtrlParamsAppCtr2();
                                                break;
                                        }
                                        break;

                                    case '3':
                                        switch (name)
                                        {
                                            case "APPCTR3":
                                                locSCADA.LocCtrlName = $"{dataApp.GetTransl("Apparent power regulation")} 3";
                                                locSCADA.IsEditable = true;
                                                locSCADA.SetInstanceFarmCtr(name);

                                                locSCADA.CtrFarmGetValue.LocCtrlOpVals = new LocCtrlOpValsAppCtr3();
                                                ctrFarmSetPara.LocCtrlParams = new locCtrlParamsAppCtr3();
                                                break;
                                        }
                                        break;
                                }
                                break;

                            case 6:
                                switch (name)
                                {
                                    case "MSPGC1":
                                        locSCADA.LocCtrlName = dataApp.GetTransl("Medium voltage phase control");
                                        locSCADA.IsEditable = true;
                                        locSCADA.SetInstanceFarmCtr(name);

                                        locSCADA.CtrFarmGetValue.LocCtrlOpVals = new LocCtrlOpValsMspgC1();
                                        ctrFarmSetPara.LocCtrlParams = new locCtrlParamsMspgC1();
                                        break;
                                }
                                break;
                        }
                    }
                }
            }

            // IFACE on Esld or Esdd sets isLinux, which makes the IFACEL check below do nothing.
            // Servers newer than 2.16 get HasIface with the name IFACE; older ones get no
            // interface.
            if (locSCADA.SessionCtrl.IdsProcess.ContainsKey("IFACE"))
            {
                if (locSCADA.Server.OperatingSystem == RemoteCom.Dto.OperatingSystem.Esld || locSCADA.Server.OperatingSystem == RemoteCom.Dto.OperatingSystem.Esdd)
                {
                    isLinux = true;

                    if (new Version("2.16") < locSCADA.Server.VersionServer.Version)
                    {
                        locSCADA.HasIface = true;
                        locSCADA.NameIface = "IFACE";
                    }
                    else
                    {
                        locSCADA.HasIface = false;
                    }
                }
            }

            // IFACEL counts only when IFACE did not already decide on Esld or Esdd; it needs a
            // server newer than 2.12 and sets HasIface without setting NameIface.
            if (locSCADA.SessionCtrl.IdsProcess.ContainsKey("IFACEL"))
            {
                if (!isLinux)
                {
                    if (locSCADA.Server.OperatingSystem == RemoteCom.Dto.OperatingSystem.Esld || locSCADA.Server.OperatingSystem == RemoteCom.Dto.OperatingSystem.Esdd)
                    {
                        if (new Version("2.12") < locSCADA.Server.VersionServer.Version)
                        {
                            locSCADA.HasIface = true;
                        }
                    }
                }
            }

            // Data download instances come from the app config, for each class and instance the
            // location runs. A file in DlFilesDat needs an item description that passes
            // GetAddToDownload; a file without one is left out.
            foreach (var classNme in appThis.DataApp.CfgScada.DlFilesDat.Keys)
            {
                foreach (var instName in appThis.DataApp.CfgScada.DlFilesDat[classNme].Keys)
                {
                    if (locSCADA.SessionCtrl.IdsProcess.ContainsKey(classNme) && locSCADA.SessionCtrl.IdsProcess[classNme].ContainsKey(instName))
                    {
                        foreach (var interval in appThis.DataApp.CfgScada.DlFilesDat[classNme][instName].Keys)
                        {
                            List<dlInstance> dlInstances = null;

                            // One list per interval is shared across all classes and created on
                            // first use.
                            if (locSCADA.DlInstDat.ContainsKey(interval))
                            {
                                dlInstances = locSCADA.DlInstDat[interval];
                            }
                            else
                            {
                                dlInstances = new List<dlInstance>();
                                locSCADA.DlInstDat[interval] = dlInstances;
                            }

                            foreach (var file in appThis.DataApp.CfgScada.DlFilesDat[classNme][instName][interval])
                            {
                                Dictionary<byte, dlFileIt> dlFileIts = null;
                                dlFileIt dlFileIt = null;

                                if (appThis.DataApp.CfgScada.DlFileIts.TryGetValue(classNme, out dlFileIts) &&
                                    dlFileIts.TryGetValue(file, out dlFileIt) &&
                                    GetAddToDownload(locSCADA, dlFileIt))
                                {
                                    dlInstances.Add(new dlInstance(new Process { ClassName = classNme, InstanceName = instName, Address = locSCADA.SessionCtrl.IdsProcess[classNme][instName] }, file));
                                }
                            }
                        }
                    }
                }
            }

            // DlFiles differs from DlFilesDat: a class with no item descriptions at all has every
            // one of its files added.
            foreach (var classNme in appThis.DataApp.CfgScada.DlFiles.Keys)
            {
                foreach (var instName in appThis.DataApp.CfgScada.DlFiles[classNme].Keys)
                {
                    if (locSCADA.SessionCtrl.IdsProcess.ContainsKey(classNme) && locSCADA.SessionCtrl.IdsProcess[classNme].ContainsKey(instName))
                    {
                        foreach (var interval in appThis.DataApp.CfgScada.DlFiles[classNme][instName].Keys)
                        {
                            List<dlInstance> dlInstances = null;

                            // Interval Undef goes to the current data list, and every other
                            // interval goes to the historical list for that interval.
                            if (interval != Interval.Undef)
                            {
                                if (locSCADA.DlInstHistDat.ContainsKey(interval))
                                {
                                    dlInstances = locSCADA.DlInstHistDat[interval];
                                }
                                else
                                {
                                    dlInstances = new List<dlInstance>();
                                    locSCADA.DlInstHistDat[interval] = dlInstances;
                                }
                            }
                            else
                            {
                                dlInstances = locSCADA.DlInstCurrDat;
                            }

                            foreach (var file in appThis.DataApp.CfgScada.DlFiles[classNme][instName][interval])
                            {
                                bool addToDownload = false;

                                if (appThis.DataApp.CfgScada.DlFileIts.ContainsKey(classNme))
                                {
                                    // For a class with descriptions, the file's description is
                                    // looked up directly and checked by GetAddToDownload.
                                    addToDownload = GetAddToDownload(locSCADA, appThis.DataApp.CfgScada.DlFileIts[classNme][file]);
                                }
                                else
                                {
                                    addToDownload = true;
                                }

                                if (addToDownload)
                                {
                                    // Current PLANTPAR files are multiplied per control type: one
                                    // instance for each type the server reported parameter
                                    // versions for. Example: two types give two instances per
                                    // file, each with its own bCtrlType.
                                    if (classNme == "PLANTPAR" && interval == Interval.Undef)
                                    {
                                        foreach (var ctrlType in locSCADA.CtrlTypeParaCfgsVersions.Keys)
                                        {
                                            dlInstances.Add(new dlInstance(new Process { ClassName = classNme, InstanceName = instName, Address = locSCADA.SessionCtrl.IdsProcess[classNme][instName] }, file)
                                            {
                                                bCtrlType = ctrlType
                                            });
                                        }
                                    }
                                    else
                                    {
                                        dlInstances.Add(new dlInstance(new Process { ClassName = classNme, InstanceName = instName, Address = locSCADA.SessionCtrl.IdsProcess[classNme][instName] }, file));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The first historical interval the dictionary yields becomes the preselected download
            // interval; with none, DlInterval is not touched.
            foreach (var interval in locSCADA.DlInstHistDat)
            {
                locSCADA.pstrFileTransferSel.DlInterval = interval;
                break;
            }

            // Only Esld servers get this extra upload directory path.
            if (locSCADA.Server.OperatingSystem == RemoteCom.Dto.OperatingSystem.Esld)
            {
                locSCADA.PathsDirectoryUl.Add("/tmp/rearview");
            }

            // Report processes are keyed by a byte that is either a plant group or a control type:
            // a constraint with a PlantGroup adds its data log once under that group, otherwise
            // once under each of its control types. Only data logs the location runs as DATLOG
            // instances are added.
            if (appThis.DataApp.CfgScada.CfgDataLog != null && locSCADA.SessionCtrl.IdsProcess.TryGetValue("DATLOG", out Dictionary<string, byte> idsDataLogProcess))
            {
                foreach (var dataLogName in appThis.DataApp.CfgScada.CfgDataLog.DataLogConstraints.Keys)
                {
                    if (idsDataLogProcess.ContainsKey(dataLogName))
                    {
                        var constraint = appThis.DataApp.CfgScada.CfgDataLog.DataLogConstraints[dataLogName];

                        if (constraint.PlantGroup != null)
                        {
                            AddDataLogName(locSCADA.DictReportProcesses, (byte)constraint.PlantGroup.Value, dataLogName);
                        }
                        else
                        {
                            foreach (var ctrlType in constraint.CtrlTypes)
                            {
                                AddDataLogName(locSCADA.DictReportProcesses, (byte)ctrlType, dataLogName);
                            }
                        }
                    }
                }
            }

            // The site record is looked up in the synced locations first and in the user's
            // personal locations second; it supplies the name and per-device overrides.
            Site site = null;

            if (dataApp.LocationSync != null && dataApp.LocationSync.Locations.ContainsKey((uint)locSCADA.iId))
            {
                site = dataApp.LocationSync.Locations[(uint)locSCADA.iId];
            }
            else if (dataApp.LocsPersonal != null && dataApp.LocsPersonal.ContainsKey((uint)locSCADA.iId))
            {
                site = dataApp.LocsPersonal[(uint)locSCADA.iId];
            }

            if (site != null)
            {
                // The description becomes the site name when that setting is on and the name is
                // set, else the region when set; with neither, the server's name stays. Example:
                // setting on but empty name and a region set gives the region.
                if (dataApp.Settings.IsShowLocationName && !string.IsNullOrEmpty(site.Name))
                {
                    locSCADA.Desc = site.Name;
                }
                else if (!string.IsNullOrEmpty(site.Region))
                {
                    locSCADA.Desc = site.Region;
                }
            }

            // The sum covers every plant config, including those skipped below. Control group
            // plants get it as their nominal power unless a parameter read replaces it.
            int powerNominalLocation = 0;

            foreach (var plantCfg in locSCADA.PlantCfgs)
            {
                powerNominalLocation += plantCfg.PowerActiveNominal;
            }

            foreach (var plantCfg in locSCADA.PlantCfgs)
            {
                // The plant group is the low four bits of the code. Example: code 0x23 gives group
                // 3, while the control type keeps the full 0x23.
                var plantGroup = (PlantGroup)((byte)plantCfg.Code & 0x0f);
                var ctrlType = plantCfg.Code;

                Device deviceSite = null;

                if (site != null && site.Devices.ContainsKey(plantCfg.Id))
                {
                    deviceSite = site.Devices[plantCfg.Id];
                }

                // Configs with an undefined code or address 0, and devices the site marks as not
                // displayed, get no node.
                if ((deviceSite != null && deviceSite.IsNotDisplayed) || (plantCfg.Code == ControlType.Undefined || plantCfg.Address == 0))
                {
                    continue;
                }

                plGroup plGroup = null;
                plType plType = null;
                plant plant = null;

                // Each case reuses group and type nodes when GetChild finds them under the
                // location, otherwise creates them with their parent; a new type records whether
                // the server reported parameter configs for its code.
                switch (plantGroup)
                {
                    case PlantGroup.Wec:
                        plGroup = locSCADA.GetChild((byte)plantGroup) as plGroup;
                        if (plGroup == null)
                        {
                            plGroup = new plGroupWec(locSCADA, (byte)plantGroup);
                            plGroup.Desc = plGroup.TxtPlantGroup;
                        }

                        plType = plGroup.GetChild((int)ctrlType) as plType;
                        if (plType == null)
                        {
                            plType = new plTypeWec(plGroup, (int)ctrlType)
                            {
                                isParamCfgs = locSCADA.CtrlTypeParaCfgsVersions.ContainsKey(plantCfg.Code),
                                Desc = (Application.Current.Resources["ControlTypeTxtConv"] as controlTypeTxtConv).Convert(plantCfg.Code)
                            };
                        }

                        plant = new PlWec(plType, plantCfg.Id, plantCfg);
                        break;

                    case PlantGroup.Wec2:
                        // Wec2 plants are put into the Wec group, not into a group of their own.
                        plGroup = locSCADA.GetChild((byte)PlantGroup.Wec) as plGroup;
                        if (plGroup == null)
                        {
                            plGroup = new plGroupWec(locSCADA, (byte)PlantGroup.Wec);
                            plGroup.Desc = plGroup.TxtPlantGroup;
                        }

                        plType = plGroup.GetChild((int)ctrlType) as plType;
                        if (plType == null)
                        {
                            plType = new plTypeWec(plGroup, (int)ctrlType)
                            {
                                isParamCfgs = locSCADA.CtrlTypeParaCfgsVersions.ContainsKey(plantCfg.Code),
                                Desc = (Application.Current.Resources["ControlTypeTxtConv"] as controlTypeTxtConv).Convert(plantCfg.Code)
                            };
                        }

                        plant = new PlWec(plType, plantCfg.Id, plantCfg);
                        break;

                    case PlantGroup.Sensor:
                        plGroup = locSCADA.GetChild((byte)plantGroup) as plGroup;
                        if (plGroup == null)
                        {
                            plGroup = new plGroup(locSCADA, (byte)plantGroup);
                            plGroup.Desc = plGroup.TxtPlantGroup;
                        }

                        plType = plGroup.GetChild((int)ctrlType) as plType;
                        if (plType == null)
                        {
                            plType = new plType(plGroup, (int)ctrlType)
                            {
                                isParamCfgs = locSCADA.CtrlTypeParaCfgsVersions.ContainsKey(plantCfg.Code),
                                Desc = (Application.Current.Resources["ControlTypeTxtConv"] as controlTypeTxtConv).Convert(plantCfg.Code)
                            };
                        }

                        // Only medium voltage control gets its own sensor class; other sensor
                        // types fall back to the plain plant created after the switch.
                        switch (ctrlType)
                        {
                            case ControlType.MediumVoltageControl:
                                plant = new plMedVolAcq(plType, plantCfg.Id, plantCfg);
                                break;
                        }
                        break;

                    case PlantGroup.OtherConv:
                        plGroup = locSCADA.GetChild((byte)plantGroup) as plGroup;
                        if (plGroup == null)
                        {
                            plGroup = new plGroup(locSCADA, (byte)plantGroup);
                            plGroup.Desc = plGroup.TxtPlantGroup;
                        }

                        plType = plGroup.GetChild((int)ctrlType) as plType;
                        if (plType == null)
                        {
                            plType = new plType(plGroup, (int)ctrlType)
                            {
                                isParamCfgs = locSCADA.CtrlTypeParaCfgsVersions.ContainsKey(plantCfg.Code),
                                Desc = (Application.Current.Resources["ControlTypeTxtConv"] as controlTypeTxtConv).Convert(plantCfg.Code)
                            };
                        }

                        switch (ctrlType)
                        {
                            case ControlType.Solar:
                                plant = new plPhotoVol(plType, plantCfg.Id, plantCfg, plantCfg.PowerActiveNominal);
                                break;

                            case ControlType.Hydro:
                                plant = new plHydroEl(plType, plantCfg.Id, plantCfg, plantCfg.PowerActiveNominal);
                                break;

                            case ControlType.CS_BCSa:
                                // The CS_BCSa plant gets a fixed nominal power of 3000 instead of
                                // the value from its config.
                                plant = new PlCSBCSa(plType, plantCfg.Id, plantCfg, 3000);
                                break;

                            case ControlType.CS_EVSEa:
                                plant = new PlCSEVSEa(plType, plantCfg.Id, plantCfg);
                                break;
                        }
                        break;

                    case PlantGroup.Control:
                        plGroup = locSCADA.GetChild((byte)plantGroup) as plGroup;
                        if (plGroup == null)
                        {
                            plGroup = new plGroup(locSCADA, (byte)plantGroup);
                            plGroup.Desc = plGroup.TxtPlantGroup;
                        }

                        plType = plGroup.GetChild((int)ctrlType) as plType;
                        if (plType == null)
                        {
                            plType = new plType(plGroup, (int)ctrlType)
                            {
                                isParamCfgs = locSCADA.CtrlTypeParaCfgsVersions.ContainsKey(plantCfg.Code),
                                Desc = (Application.Current.Resources["ControlTypeTxtConv"] as controlTypeTxtConv).Convert(plantCfg.Code)
                            };
                        }

                        switch (ctrlType)
                        {
                            // For Fcu the parameter value is multiplied by 1000 before use; Rtu
                            // and FcuE2 use it as read. Each replacement also changes
                            // powerNominalLocation for the Control plants that follow in the loop.
                            // Example: a sum of 12000 and an Fcu parameter of 9.5 give 9500 here
                            // and for a later FCtrl.
                            case ControlType.Fcu:
                                var powerNominalFromParameter = await GetPowerNominalFromParameterAsync(locSCADA, plantCfg.Id, ControlType.Fcu, 1150);

                                if (powerNominalFromParameter != null)
                                {
                                    powerNominalLocation = (int)(powerNominalFromParameter * 1000);
                                }

                                plant = new plFcu(plType, plantCfg.Id, plantCfg, powerNominalLocation);
                                break;

                            case ControlType.Rtu:
                                powerNominalFromParameter = await GetPowerNominalFromParameterAsync(locSCADA, plantCfg.Id, ControlType.Rtu, 1000);

                                if (powerNominalFromParameter != null)
                                {
                                    powerNominalLocation = (int)powerNominalFromParameter;
                                }

                                plant = new plRtu(plType, plantCfg.Id, plantCfg, powerNominalLocation);
                                break;

                            case ControlType.FcuE2:
                                powerNominalFromParameter = await GetPowerNominalFromParameterAsync(locSCADA, plantCfg.Id, ControlType.FcuE2, 1201);

                                if (powerNominalFromParameter != null)
                                {
                                    powerNominalLocation = (int)powerNominalFromParameter;
                                }

                                plant = new PlFcuE2(plType, plantCfg.Id, plantCfg, powerNominalLocation);
                                break;

                            case ControlType.FcuE3:
                                plant = new DeviceFcuE3(plType, plantCfg.Id, plantCfg);
                                break;

                            case ControlType.FCtrl:
                                plant = new plFCtrl(plType, plantCfg.Id, plantCfg, powerNominalLocation);
                                break;

                            case ControlType.SubsStat1:
                                plant = new plSubStat1(plType, plantCfg.Id, plantCfg, powerNominalLocation);
                                break;

                            case ControlType.SubsStat2:
                                plant = new plSubStat2(plType, plantCfg.Id, plantCfg, powerNominalLocation);
                                break;
                        }
                        break;

                    case PlantGroup.MeteoMeasu:
                        plGroup = locSCADA.GetChild((byte)plantGroup) as plGroup;
                        if (plGroup == null)
                        {
                            plGroup = new plGroup(locSCADA, (byte)plantGroup);
                            plGroup.Desc = plGroup.TxtPlantGroup;
                        }

                        plType = plGroup.GetChild((int)ctrlType) as plType;
                        if (plType == null)
                        {
                            plType = new plType(plGroup, (int)ctrlType)
                            {
                                isParamCfgs = locSCADA.CtrlTypeParaCfgsVersions.ContainsKey(plantCfg.Code),
                                Desc = (Application.Current.Resources["ControlTypeTxtConv"] as controlTypeTxtConv).Convert(plantCfg.Code)
                            };
                        }

                        switch (ctrlType)
                        {
                            case ControlType.Meteo1:
                                plant = new plWeath1(plType, plantCfg.Id, plantCfg);
                                break;

                            case ControlType.Meteo2:
                                plant = new plWeath2(plType, plantCfg.Id, plantCfg);
                                break;
                        }
                        break;

                    // Actuator and unlisted groups get group and type nodes only; the plain plant
                    // after the switch stands for them.
                    case PlantGroup.Actuator:
                        plGroup = locSCADA.GetChild((byte)plantGroup) as plGroup;
                        if (plGroup == null)
                        {
                            plGroup = new plGroup(locSCADA, (byte)plantGroup);
                            plGroup.Desc = plGroup.TxtPlantGroup;
                        }

                        plType = plGroup.GetChild((int)ctrlType) as plType;
                        if (plType == null)
                        {
                            plType = new plType(plGroup, (int)ctrlType)
                            {
                                isParamCfgs = locSCADA.CtrlTypeParaCfgsVersions.ContainsKey(plantCfg.Code),
                                Desc = (Application.Current.Resources["ControlTypeTxtConv"] as controlTypeTxtConv).Convert(plantCfg.Code)
                            };
                        }
                        break;

                    default:
                        plGroup = locSCADA.GetChild((byte)plantGroup) as plGroup;
                        if (plGroup == null)
                        {
                            plGroup = new plGroup(locSCADA, (byte)plantGroup);
                            plGroup.Desc = plGroup.TxtPlantGroup;
                        }

                        plType = plGroup.GetChild((int)ctrlType) as plType;
                        if (plType == null)
                        {
                            plType = new plType(plGroup, (int)ctrlType)
                            {
                                isParamCfgs = locSCADA.CtrlTypeParaCfgsVersions.ContainsKey(plantCfg.Code),
                                Desc = (Application.Current.Resources["ControlTypeTxtConv"] as controlTypeTxtConv).Convert(plantCfg.Code)
                            };
                        }
                        break;
                }

                // Any config not matched by a specific class becomes a plain plant under the
                // chosen type.
                if (plant == null)
                {
                    plant = new plant(plType, plantCfg.Id, plantCfg);
                }

                // Plants are keyed by their id as a byte; a later config with the same id replaces
                // the earlier one in the dictionary.
                locSCADA.DictPlants[(byte)plant.iId] = plant;

                if (deviceSite != null)
                {
                    plant.Type = deviceSite.Type;
                    // The site alias wins when it is non-empty, else the config's alias is used.
                    plant.Alias = !string.IsNullOrEmpty(deviceSite.Alias) ? deviceSite.Alias : plant.PlantCfg.Alias;

                    plant.DateTimeCom = deviceSite.DateTimeCommissioning;

                    // Positions outside latitude -85..85 or longitude -180..180 are ignored.
                    // Example: latitude 86 leaves the plant without a site position.
                    if (deviceSite.GeoPos != null && deviceSite.GeoPos.Latitude >= -85 && deviceSite.GeoPos.Latitude <= 85 && deviceSite.GeoPos.Longitude >= -180 && deviceSite.GeoPos.Longitude <= 180)
                    {
                        plant.pstrGeoPos = deviceSite.GeoPos;
                    }
                }
            }

            var plantsGeoPos = locSCADA.PlantsGeoPos;

            // The location's position becomes the center of the rectangle GetLocRect computes from
            // all plant positions; with no positioned plant it is left as it was.
            if (plantsGeoPos.Count > 0)
            {
                List<GeoPos> geoPoss = new List<GeoPos>();

                foreach (var plant in plantsGeoPos)
                {
                    geoPoss.Add(plant.pstrGeoPos);
                }

                var locationRect = appThis.GetLocRect(geoPoss);

                locSCADA.pstrGeoPos = new GeoPos() { Latitude = locationRect.Center.Latitude, Longitude = locationRect.Center.Longitude };
            }

            // These three reads happen only when CanAcquireNotification holds; RunAsync shows the
            // message afterwards when IsShowNotificaten is true.
            if (locSCADA.CanAcquireNotification)
            {
                locSCADA.IsShowNotificaten = await this.RunFunctionAsync(async () =>
                {
                    return await locSCADA.SessionCtrl.AcquireIsShowNotificationAsync();
                });
                locSCADA.Notification = await this.RunFunctionAsync(async () =>
                {
                    return await locSCADA.SessionCtrl.AcquireNotificationAsync();
                });
                locSCADA.UniversallyUniqueIdentifier = await this.RunFunctionAsync(async () =>
                {
                    return await locSCADA.SessionCtrl.AcquireUniversallyUniqueIdentifierAsync();
                });
            }

            // Control log definitions need protocol 1.49 or later. Each of the three sets is
            // fetched in full only when its cache is missing, unversioned or older than the
            // server's version, and is then written to its own file.
            if (locSCADA.VersionProtocol != null && locSCADA.VersionProtocol >= new Version("1.49"))
            {
                // A failure stops the remaining definition sets and shows its message as a
                // notification; the connect continues, and a set already written stays updated.
                try
                {
                    var versionControlLogDescription = await locSCADA.SessionCtrl.AcquireVersionControlLogDescription();

                    if (dataApp.CfgScada.ControlLogDescriptions == null || dataApp.CfgScada.ControlLogDescriptions.Version == null ||
                        dataApp.CfgScada.ControlLogDescriptions.Version < versionControlLogDescription)
                    {
                        // Descriptions and interfaces are keyed by ToKey of id and control type;
                        // only the description read also gets the operating system and protocol
                        // version.
                        dataApp.CfgScada.ControlLogDescriptions = new Versionable<Dictionary<ushort, ControlLogDescription>>()
                        {
                            Data = (await this.ReadItems((param) => locSCADA.SessionCtrl.AcquireControlLogDescriptions(param, locSCADA.Server.OperatingSystem, locSCADA.VersionProtocol), dataApp.GetTransl("Updating definitions"))).ToDictionary(item => ToKey(item.Id, item.ControlType), item => item),
                            Version = versionControlLogDescription
                        };

                        BinarySerialization.Write(dataApp.PathDirectoryLocalApp + System.IO.Path.DirectorySeparatorChar + ConfigurationManager.AppSettings["FileNameControlLogDescriptions"], dataApp.CfgScada.ControlLogDescriptions);
                    }

                    var versionControlLogInterface = await locSCADA.SessionCtrl.AcquireVersionControlLogInterface();

                    if (dataApp.CfgScada.ControlLogInterfaces == null || dataApp.CfgScada.ControlLogInterfaces.Version == null ||
                         dataApp.CfgScada.ControlLogInterfaces.Version < versionControlLogInterface)
                    {
                        dataApp.CfgScada.ControlLogInterfaces = new Versionable<Dictionary<ushort, ControlLogInterface>>()
                        {
                            Data = (await this.ReadItems((param) => locSCADA.SessionCtrl.AcquireControlLogInterfaces(param), dataApp.GetTransl("Updating definitions"))).ToDictionary(item => ToKey(item.Id, item.ControlType), item => item),
                            Version = versionControlLogInterface
                        };

                        BinarySerialization.Write(dataApp.PathDirectoryLocalApp + System.IO.Path.DirectorySeparatorChar + ConfigurationManager.AppSettings["FileNameControlLogInterfaces"], dataApp.CfgScada.ControlLogInterfaces);
                    }

                    var versionControlLogEnum = await locSCADA.SessionCtrl.AcquireVersionControlLogEnum();

                    if (dataApp.CfgScada.ControlLogEnums == null || dataApp.CfgScada.ControlLogEnums.Version == null ||
                        dataApp.CfgScada.ControlLogEnums.Version < versionControlLogEnum)
                    {
                        var controlLogEnums = await this.ReadItems((param) => locSCADA.SessionCtrl.AcquireControlLogEnums(param), dataApp.GetTransl("Updating definitions"));

                        // Enums are grouped by the same key and, within a key, keyed by their
                        // numeric Value, giving one lookup from a value to its entry per id and
                        // control type.
                        dataApp.CfgScada.ControlLogEnums = new Versionable<Dictionary<ushort, Dictionary<double, ControlLogEnum>>>()
                        {
                            Data = controlLogEnums.GroupBy(item => ToKey(item.Id, item.ControlType)).ToDictionary(item => item.Key, item => item.ToDictionary(inner => inner.Value, inner => inner)),
                            Version = versionControlLogEnum
                        };

                        BinarySerialization.Write(dataApp.PathDirectoryLocalApp + System.IO.Path.DirectorySeparatorChar + ConfigurationManager.AppSettings["FileNameControlLogEnums"], dataApp.CfgScada.ControlLogEnums);
                    }
                }
                catch (Exception ex)
                {
                    (Application.Current as applicationRemote).DataApp.ShowNotificaton(ex.Message);
                }
            }

            // Progress reaches 100 only here; SetLocationAsync runs after this method returns.
            Progress.Value = 100;
        }

        /// <summary>
        /// Reads blocks until the range is used up. If a read fails, the error is logged and thrown
        /// again, so that no partial list is stored as complete.
        /// </summary>
        private async Task<List<T>> ReadItems<T>(Func<Range, Task<IEnumerable<T>>> read, string message = null)
        {
            // The message replaces whatever Progress showed before; callers pass the translated
            // update text.
            Progress.Message = message;

            List<T> items = new List<T>();

            try
            {
                // Each call starts a fresh range with the same bounds as the plant config read,
                // and Progress is set once from it before the first block.
                var range = new Range(10, ushort.MaxValue);

                Progress.Value = range.CalculateProgress() * 100;

                while (range.HasMoreBlocks())
                {
                    // The read delegate moves the range forward; blocks are appended in the order
                    // received.
                    items.AddRange(await read(range));
                }
            }
            catch (Exception ex)
            {
                Util.Logger.LogWriter.Log(LogLevel.ERROR, ex.Message);
                throw;
            }

            return items;
        }

        /// <summary>
        /// Adds a DATLOG process with the given instance name under the key, creating the list on
        /// first use; the process gets no address and duplicates are not checked.
        /// </summary>
        private void AddDataLogName(Dictionary<byte, List<Process>> reportProcesses, byte plantCode, string dataLogName)
        {
            List<Process> processes = null;

            if (!reportProcesses.TryGetValue(plantCode, out processes))
            {
                processes = new List<Process>();
                reportProcesses[plantCode] = processes;
            }

            processes.Add(new Process { ClassName = "DATLOG", InstanceName = dataLogName });
        }

        /// <summary>
        /// Puts the connected location into the tree in place of the progress entry, starts its
        /// background task, applies the startup selection and, when adding, saves it as a personal
        /// site.
        /// </summary>
        private async Task SetLocationAsync(Location location, bool isAdding)
        {
            // The location takes the expand state of the progress entry, which the constructor set
            // to true.
            location.IsExpanded = IsExpanded;

            dataApp dataApp = (Application.Current as applicationRemote).DataApp;

            var mgmtContent = dataApp.MgmtContent[0];

            mgmtContent.ItemsContent.Remove(this);

            int index = 0;

            // Finds the first Location with a larger id, keeping locations in ascending id order
            // and passing over other item kinds. Example: ids 3, 7, 9 and a new 8 give index 2;
            // with no larger id the location goes last.
            for (index = 0; index < mgmtContent.ItemsContent.Count; index++)
            {
                if (mgmtContent.ItemsContent[index] is Location && (mgmtContent.ItemsContent[index] as Location).iId > location.iId)
                {
                    break;
                }
            }

            mgmtContent.ItemsContent.Insert(index, location);

            if (location is LocationScada locScada)
            {
                // Locations with a PLANTEVENT process get the event reader as their background
                // task, others the keep-alive; the task is stored and not awaited.
                if (locScada.SessionCtrl.IdsProcess.ContainsKey("PLANTEVENT"))
                {
                    locScada.TaskKeepAlive = locScada.ReadEventsRt();
                }
                else
                {
                    locScada.TaskKeepAlive = locScada.KeepAliveAsync();
                }

                // The startup selection applies only when this is the single item in the tree. Geo
                // view selects the whole content when any plant has a position, else the location;
                // the Wecs view selects the first Wec group.
                if (mgmtContent.ItemsContent.Count == 1)
                {
                    switch (dataApp.Settings.View)
                    {
                        case view.GeoView:
                            if (locScada.PlantsGeoPos.Count > 0)
                            {
                                mgmtContent.IsSelected = true;
                            }
                            else
                            {
                                locScada.IsSelected = true;
                            }
                            break;

                        case view.Location:
                            locScada.IsSelected = true;
                            break;

                        case view.Wecs:
                            for (byte indexChild = 0; indexChild < locScada.Childs.Count; indexChild++)
                            {
                                if (locScada.Childs[indexChild] is plGroupWec)
                                {
                                    (locScada.Childs[indexChild] as plGroupWec).IsSelected = true;
                                    break;
                                }
                            }
                            break;
                    }
                }

                // Only a location not yet among the personal sites is added; an existing entry is
                // left as it is and no dialog appears.
                if (isAdding)
                {
                    if (dataApp.LocsPersonal == null)
                    {
                        dataApp.LocsPersonal = new Dictionary<uint, Site>();
                    }

                    if (!dataApp.LocsPersonal.ContainsKey((uint)locScada.iId))
                    {
                        dataApp.LocsPersonal[(uint)locScada.iId] = new Site
                        {
                            Name = locScada.Desc
                        };

                        // The saved connection lists the host with its port under the Scada
                        // service only.
                        if (locScada.Connection != null)
                        {
                            dataApp.LocsPersonal[(uint)locScada.iId].ConnectionsTcpIp = new List<MELTELIO.SCADA.Remote3.Site.ConTcpIp>()
                                {
                                    new MELTELIO.SCADA.Remote3.Site.ConTcpIp
                                    {
                                        NameHost = locScada.Connection.NameHost,
                                        Ports =
                                        {
                                            { TypeService.Scada, locScada.Connection.Port }
                                        }
                                    }
                                };
                        }

                        // Each plant becomes a device record with id, serial number and control
                        // type; other device fields keep their defaults.
                        foreach (var plant in locScada.Plants)
                        {
                            dataApp.LocsPersonal[(uint)locScada.iId].Devices[(byte)plant.iId] = new Device
                            {
                                Id = (byte)plant.iId,
                                SerialNumber = plant.PlantCfg.SerialNumber,
                                ControlType = plant.ControlType
                            };
                        }

                        dataApp.SetItemsWec();
                        dataApp.SetSitesScadaGui();

                        // All personal sites are written as indented JSON to a file named after
                        // the login user in the local app directory, replacing any earlier file.
                        using (FileStream createStream = File.Create(Path.Combine(dataApp.PathDirectoryLocalApp, dataApp.Login.UserName + ".json")))
                        {
                            await JsonSerializer.SerializeAsync(createStream, dataApp.LocsPersonal, new JsonSerializerOptions { WriteIndented = true });
                        }

                        // Yes runs the location edit command; No runs an empty command.
                        dataApp.Dialog.Show(dataApp.GetTransl("Add location"), dataApp.CmdLocEditGet, new RelayCommand(),
                           dataApp.GetTransl("Yes"), dataApp.GetTransl("No"), dataApp.GetTransl("The location data was added.") + "\n" + dataApp.GetTransl("Would you like to edit the location data now ?"), null);
                    }
                }

                // An upload-user connect runs the upload user list command straight away.
                if (locScada.IsUploadUser)
                {
                    locScada.CmdUploadUserLstGet.Execute(null);
                }
            }

            // A terminal location is selected after every connect.
            if (location is LocationTerminal)
            {
                location.IsSelected = true;
            }
        }

        /// <summary>
        /// Decides whether a configured file is downloaded: the user level must be the item's
        /// minimum or stronger, the server must be newer than the item's server version, and the
        /// item's protocol version must not exceed the location's. A missing version on either side
        /// passes that check. Example: item 2.20 with a location server of 2.25 passes; 2.20 fails.
        /// </summary>
        private bool GetAddToDownload(LocationScada location, dlFileIt dlFileIt)
        {
            if (location.UserLevel <= dlFileIt.eMinUserLevel)
            {
                if (dlFileIt.ServerVersion == null || dlFileIt.ServerVersion.Version < location.Server.VersionServer.Version)
                {
                    return dlFileIt.VersionProtocol == null || location.VersionProtocol == null || dlFileIt.VersionProtocol <= location.VersionProtocol;
                }
            }

            return false;
        }

        /// <summary>
        /// Reads one parameter value for one plant, or returns null when a precondition fails: a
        /// cached config for the type and parameter, read rights for it, a server newer than 2.29
        /// and server parameter versions for the type. The cache is the one refreshed earlier in
        /// the same connect.
        /// </summary>
        private async Task<double?> GetPowerNominalFromParameterAsync(LocationScada location, byte idPlant, ControlType controlType, ushort idParameter)
        {
            double? value = null;

            var cfgsVers = (Application.Current as applicationRemote).DataApp.CfgScada.ParamCfgsVers;

            if (cfgsVers != null && cfgsVers.TryGetValue(controlType, out ParamCfgsVers paramCfgsVers))
            {
                if (paramCfgsVers.CfgsParameter.TryGetValue(idParameter, out CfgParameter cfgParameter))
                {
                    if (location.UserLevel <= cfgParameter.UserLevelRead)
                    {
                        if (new Version(2, 29) < location.Server.VersionServer.Version)
                        {
                            if (location.CtrlTypeParaCfgsVersions.ContainsKey(controlType))
                            {
                                var values = await this.RunFunctionAsync(async () =>
                                {
                                    return await location.SessionCtrl.AcquireValuesParameterAsync(new List<byte>() { idPlant }, idParameter);
                                }, new string[] { "Reading parameter", "Plant id.", idPlant.ToString("N0"), "Parameter", idParameter.ToString("N0") });

                                if (values != null && values.Count > 0)
                                {
                                    // Only the first value is used, as the request names a single
                                    // plant.
                                    value = values.First();
                                }
                            }
                        }
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Runs an optional read. A failure shows a notification built from the description, a
        /// colon, the message and, for a ServiceException, the code in parentheses, and the method
        /// returns default. Socket and I/O errors are rethrown so a lost connection still ends the
        /// connect.
        /// </summary>
        public async Task<T> RunFunctionAsync<T>(Func<Task<T>> function, IEnumerable<string> description = null)
        {
            T result = default;

            List<string> strMessage = new List<string>();

            if (description != null)
            {
                strMessage.AddRange(description);
                strMessage.Add(":");
            }

            dataApp dataApp = (Application.Current as applicationRemote).DataApp;

            try
            {
                // A null function makes the await throw NullReferenceException, which the general
                // catch reports like any other error.
                result = await function?.Invoke();
            }
            catch (ServiceException ex)
            {
                strMessage.AddRange(new string[] { ex.Message, $"({(byte)ex.ErrorCode})" });

                dataApp.ShowNotificaton(strMessage);
            }
            catch (Exception ex)
            {
                if (ex is System.Net.Sockets.SocketException || ex is System.IO.IOException)
                {
                    throw;
                }

                strMessage.AddRange(new string[] { ex.Message });
                dataApp.ShowNotificaton(strMessage);
            }

            return result;
        }

        /// <summary>
        /// Forwards the action to the location's session and does nothing before Location is set.
        /// ConnectLocationAsync calls it when the expired-certificate warning is declined.
        /// </summary>
        public void Cancel(LocationAction locationAction)
        {
            if (Location != null)
            {
                Location.SessionCtrl.CmdLocationAction.Execute(locationAction);
            }
        }

        /// <summary>
        /// Assigned in RunAsync before any network step, so Cancel and the failure path can reach
        /// its session.
        /// </summary>
        public Location Location { get; private set; }

        /// <summary>
        /// Set once in the constructor; the connect steps change its value and message.
        /// </summary>
        public Progress Progress { get; private set; }
    }
}
