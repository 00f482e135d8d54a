/*
 * Pulls master data from the SMDB service through one session and stores it on the client. Site,
 * device and sub-device lists become a new SiteDb. Changed status and information texts are merged
 * into cache files kept per control type. Parameter value texts and parameter groups are rebuilt
 * and written as JSON. Each job is started by a public async method, also bound to a RelayCommand,
 * that hands its private worker to dataApp.RunLastingActionAync, and each worker raises the shared
 * BusyIndication progress value as it goes. Only the text job keeps stored timestamps that it
 * passes as LastChange; the other two jobs fetch their full data on every run.
 */
using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.ClientEssp;
using MELTELIO.SCADA.ClientEssp.MasterDataSync;
using MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Util;
using OneOf;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.Json;
using System.Threading.Tasks;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
  /// <summary>
  /// Works on the dataApp it is given, which supplies busy state, translation, messages, the local
  /// app directory and the targets the jobs replace (LocationSync and CfgScada).
  /// </summary>
  public class MgmtSMDB
  {
    /// <summary>
    /// The password is turned into a SecureString before it reaches the Credential. The endpoint
    /// addresses are read from app settings under the key written here, so the config entry must
    /// use exactly this spelling.
    /// </summary>
    public MgmtSMDB(dataApp dataApp, login login)
    {
      this.DataApp = dataApp;
      this.Session = new SessionMasterDataSync(new Credential(login.UserName, MELTELIO.SCADA.Commons.Cryptography.EncryptionHelper.ToSecureString(login.Password)), SessionBase<MasterDataSyncClient, IMasterDataSync>.GetEndpointAdressesFromAppSettings("EnpointAddressSMDB", 2));
      // All three commands share one can-execute rule: a login must exist and BusyIndication must
      // not report busy, so none of them can start while a lasting action is shown as running.
      this.CmdLocSync = new RelayCommand(async param => await this.LocSyncAsync(), param => this.DataApp.Login != null && !this.DataApp.BusyIndication.IsBusy);
      this.CmdTxtsEvtSync = new RelayCommand(async param => await this.TxtsEvtSyncAsync(), param => this.DataApp.Login != null && !this.DataApp.BusyIndication.IsBusy);
      this.CmdSyncParameterMetaDataAsync = new RelayCommand(async param => await this.SyncParameterMetaDataAsync(), param => this.DataApp.Login != null && !this.DataApp.BusyIndication.IsBusy);
    }

    private dataApp DataApp { get; }

    public SessionMasterDataSync Session { get; }

    public RelayCommand CmdLocSync { get; }

    public RelayCommand CmdTxtsEvtSync { get; }

    public RelayCommand CmdSyncParameterMetaDataAsync { get; }

    /// <summary>
    /// The title is passed untranslated; the worker passes the same text through GetTransl for its
    /// error dialogs.
    /// </summary>
    public async Task LocSyncAsync() => await this.DataApp.RunLastingActionAync("Synchronizing location data", new Func<Task>(this.RunLocSyncAsync));

    /// <summary>
    /// Reads sites, then devices, then sub-devices, and each progress callback adds 4 to the
    /// progress value. At the first call that returns an error it shows that error and returns. In
    /// that case LocationSync keeps its previous value, because the new SiteDb is created only
    /// after all three reads have succeeded.
    /// </summary>
    private async Task RunLocSyncAsync()
    {
      OneOf<IEnumerable<ScadaRemoteLocation>, OneOf.Types.Error<string>> locationsResult = await this.Session.ReadSitesAsync(() => this.DataApp.BusyIndication.ProgressValue += 4.0);
      OneOf.Types.Error<string> locationsError;
      IEnumerable<ScadaRemoteLocation> locations;
      // TryPickT1 returns true when the result holds the Error case; the other out value is
      // meaningful only when it returns false.
      if (locationsResult.TryPickT1(out locationsError, out locations))
      {
        this.DataApp.ShowError(this.DataApp.GetTransl("Synchronizing location data"), locationsError.Value);
      }
      else
      {
        OneOf<IEnumerable<ScadaRemotePlant>, OneOf.Types.Error<string>> devicesResult = await this.Session.ReadDevicesAsync(() => this.DataApp.BusyIndication.ProgressValue += 4.0);
        OneOf.Types.Error<string> devicesError;
        IEnumerable<ScadaRemotePlant> plants;
        if (devicesResult.TryPickT1(out devicesError, out plants))
        {
          this.DataApp.ShowError(this.DataApp.GetTransl("Synchronizing location data"), devicesError.Value);
        }
        else
        {
          OneOf<IEnumerable<ScadaRemoteSubDevice>, OneOf.Types.Error<string>> subDevicesResult = await this.Session.ReadSubDevicesAsync(() => this.DataApp.BusyIndication.ProgressValue += 4.0);
          OneOf.Types.Error<string> subDevicesError;
          IEnumerable<ScadaRemoteSubDevice> subDevices;
          if (subDevicesResult.TryPickT1(out subDevicesError, out subDevices))
          {
            this.DataApp.ShowError(this.DataApp.GetTransl("Synchronizing location data"), subDevicesError.Value);
          }
          else
          {
            // The new SiteDb replaces the old one outright, so sites, devices and connections
            // missing from this download are dropped rather than merged.
            this.DataApp.LocationSync = new SiteDb();
            // Only locations flagged IsInCurrentList become sites. They are stored through the
            // indexer under LocationNumber, so a duplicate number keeps the last entry instead of
            // throwing.
            foreach (ScadaRemoteLocation scadaRemoteLocation in locations.Where<ScadaRemoteLocation>(item => item.IsInCurrentList))
            {
              MELTELIO.SCADA.Remote3.Site.Site site = new MELTELIO.SCADA.Remote3.Site.Site();
              this.DataApp.LocationSync.Locations[scadaRemoteLocation.LocationNumber] = site;
              site.Name = scadaRemoteLocation.Name;
              site.Region = scadaRemoteLocation.Site;
              site.ServiceStation = scadaRemoteLocation.ServiceStation;
              site.ServiceArea = scadaRemoteLocation.ServiceArea;
              site.DateTimeDismantling = scadaRemoteLocation.TurnOffDate;
              site.MinutesOffsetUtc = scadaRemoteLocation.UtcOffsetActual;
              site.OperatingSystem = (MELTELIO.SCADA.Remote3.Site.OperatingSystem)scadaRemoteLocation.ScadaServerType;
              site.ValidateSshHostKeyFingerprint = scadaRemoteLocation.VerifyScadaHostKey;
              site.SshHostKeyFingerPrint = scadaRemoteLocation.ScadaHostKey;
              uint idCountry;
              // IdCountry is set only when the code parses as an unsigned number: "276" gives 276,
              // while null or a code with letters leaves IdCountry unset.
              if (scadaRemoteLocation.CountryIsoCode != null && uint.TryParse(scadaRemoteLocation.CountryIsoCode, out idCountry))
                site.IdCountry = new uint?(idCountry);
              if (scadaRemoteLocation.LocationConnectionData != null)
              {
                // Up to two TCP/IP connections are added, first from Ip1 and then from Ip2, each
                // only when its host name is non-empty. A port is recorded only when the service
                // supplied it, so a connection may carry no port, one port or both.
                if (!string.IsNullOrEmpty(scadaRemoteLocation.LocationConnectionData.Ip1))
                {
                  ConTcpIp conTcpIp = new ConTcpIp()
                  {
                    NameHost = scadaRemoteLocation.LocationConnectionData.Ip1
                  };
                  ushort? port = scadaRemoteLocation.LocationConnectionData.Ip1ScadaPort;
                  if (port.HasValue)
                    conTcpIp.Ports[TypeService.Scada] = port.Value;
                  port = scadaRemoteLocation.LocationConnectionData.Ip1ScadaShPort;
                  if (port.HasValue)
                    conTcpIp.Ports[TypeService.Terminal] = port.Value;
                  site.ConnectionsTcpIp.Add(conTcpIp);
                }
                if (!string.IsNullOrEmpty(scadaRemoteLocation.LocationConnectionData.Ip2))
                {
                  ConTcpIp conTcpIp = new ConTcpIp()
                  {
                    NameHost = scadaRemoteLocation.LocationConnectionData.Ip2
                  };
                  ushort? port = scadaRemoteLocation.LocationConnectionData.Ip2ScadaPort;
                  if (port.HasValue)
                    conTcpIp.Ports[TypeService.Scada] = port.Value;
                  port = scadaRemoteLocation.LocationConnectionData.Ip2ScadaShPort;
                  if (port.HasValue)
                    conTcpIp.Ports[TypeService.Terminal] = port.Value;
                  site.ConnectionsTcpIp.Add(conTcpIp);
                }
              }
            }
            // A fixed progress step after the sites are built and before the device pass.
            this.DataApp.BusyIndication.ProgressValue += 20.0;
            // Devices are added in ascending PlantNumber order, and only to sites created above.
            // Plants whose location was filtered out or is unknown are skipped without notice. A
            // repeated PlantNumber within one site keeps the last plant.
            foreach (ScadaRemotePlant scadaRemotePlant in plants.Where<ScadaRemotePlant>(item => item.IsInCurrentList).OrderBy<ScadaRemotePlant, byte>(plant => plant.PlantNumber))
            {
              MELTELIO.SCADA.Remote3.Site.Site site;
              if (this.DataApp.LocationSync.Locations.TryGetValue(scadaRemotePlant.LocationNumber, out site))
              {
                Device device = new Device()
                {
                  Id = scadaRemotePlant.PlantNumber,
                  SerialNumber = scadaRemotePlant.SerialNumber,
                  ControlType = (ControlType) scadaRemotePlant.PlantSwType.PlantCode,
                  IdSpecial = scadaRemotePlant.SpecialId,
                  Type = scadaRemotePlant.PlantHwType,
                  Alias = scadaRemotePlant.Alias,
                  DateTimeCommissioning = scadaRemotePlant.ComDate,
                  DateTimeDismantling = scadaRemotePlant.TurnOffDate
                };
                decimal? latitude = scadaRemotePlant.Latitude;
                decimal? longitude = scadaRemotePlant.Longitude;
                // A position is set only when both coordinates are present, converted from decimal
                // to double; if either coordinate is missing, GeoPos is cleared.
                if (latitude.HasValue && longitude.HasValue)
                  device.GeoPos = new GeoPos()
                  {
                    Latitude = (double) latitude.Value,
                    Longitude = (double) longitude.Value
                  };
                else
                  device.GeoPos = null;
                site.Devices[scadaRemotePlant.PlantNumber] = device;
              }
            }
            // Sub-devices are not filtered by IsInCurrentList. Each one is attached only when both
            // its site and its device were kept by the passes above, and a device's list is
            // created when its first sub-device arrives.
            foreach (ScadaRemoteSubDevice scadaRemoteSubDevice in subDevices)
            {
              MELTELIO.SCADA.Remote3.Site.Site site;
              Device device;
              if (this.DataApp.LocationSync.Locations.TryGetValue(scadaRemoteSubDevice.LocationNumber, out site) && site.Devices.TryGetValue(scadaRemoteSubDevice.PlantNumber, out device))
              {
                if (device.SubDevices == null)
                  device.SubDevices = new List<MELTELIO.SCADA.Remote3.Site.SubDevice>();
                device.SubDevices.Add(new MELTELIO.SCADA.Remote3.Site.SubDevice()
                {
                  Hostname = scadaRemoteSubDevice.SubDeviceIp,
                  IdType = scadaRemoteSubDevice.SubDeviceTypeIdentifier
                });
              }
            }
            // The site data are saved before the GUI is refreshed from them and the user is
            // notified.
            await this.DataApp.SerializeSiteDbAsync();
            this.DataApp.SetSitesScadaGui();
            this.DataApp.ShowNotificaton("The site data were updated.");
          }
        }
      }
    }

    public async Task TxtsEvtSyncAsync() => await this.DataApp.RunLastingActionAync("Synchronizing status- / information texts", new Func<Task>(this.RunTxtsEvtSyncAsync));

    /// <summary>Führt die Runde des Datenabgleichs aus.</summary>
    private async Task RunTxtsEvtSyncAsync()
    {
      // sync.ser holds the last change times for status texts and for information texts. If the
      // file is missing, cannot be read or holds another type, the exception is swallowed and a
      // new sync object is used. The run then asks for changes since that object's initial times.
      sync sync = null;
      string filePathSync = string.Format("{0}{1}sync.ser", this.DataApp.PathDirectoryLocalApp, Path.DirectorySeparatorChar);
      if (System.IO.File.Exists(filePathSync))
      {
        try
        {
          using (FileStream serializationStream = new FileStream(filePathSync, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, true))
            sync = new BinaryFormatter().Deserialize(serializationStream) as sync;
        }
        catch (Exception)
        {
        }
      }
      if (sync == null)
        sync = new sync();
      // One paging object serves four downloads run in sequence: status updates, info updates,
      // status deletions and info deletions. Each loop resets LimitPos to 0 and sets LastChange to
      // the matching stored time. It fetches pages of up to 2000 rows and repeats while every page
      // so far was full. For 4500 rows, LimitPos goes to 2000, 4000 and then 6000, which differs
      // from 4500 and ends the loop. Exactly 4000 rows needs a third call, which ends the loop if
      // it adds fewer than 2000.
      ChangedPagedRead chgedPgRead = new ChangedPagedRead() { LimitMax = 2000U };
      List<ChangedStatusText> txtsStatusUp = new List<ChangedStatusText>();
      chgedPgRead.LimitPos = 0U;
      chgedPgRead.LastChange = new DateTime?(sync.objDateTimeStatus);
      ResultFunc<List<ChangedStatusText>> statusUpResult;
      do
      {
        // The lambda reads chgedPgRead when it runs, so each call sees the LimitPos advanced at
        // the end of the previous pass. A service error throws with the translated text before any
        // local file is written, so a failed round leaves the caches and sync.ser unchanged.
        statusUpResult = await this.Session.CallServiceFuncAsync<List<ChangedStatusText>>(() => (this.Session.Client as MasterDataSyncClient).GetStatusTextUpdatesAsync(chgedPgRead));
        if (!statusUpResult.GetIsError())
          txtsStatusUp.AddRange(statusUpResult.Object);
        else
          throw new Exception(this.DataApp.GetTransl(statusUpResult.GetTxtsError()));
        chgedPgRead.LimitPos += chgedPgRead.LimitMax;
        this.DataApp.BusyIndication.ProgressValue += 5.0;
      }
      while (chgedPgRead.LimitPos == txtsStatusUp.Count);
      List<ChangedInfoText> txtsInfoUp = new List<ChangedInfoText>();
      chgedPgRead.LimitPos = 0U;
      chgedPgRead.LastChange = new DateTime?(sync.objDateTimeInfo);
      ResultFunc<List<ChangedInfoText>> infoUpResult;
      do
      {
        infoUpResult = await this.Session.CallServiceFuncAsync<List<ChangedInfoText>>(() => (this.Session.Client as MasterDataSyncClient).GetInfoTextUpdatesAsync(chgedPgRead));
        if (!infoUpResult.GetIsError())
          txtsInfoUp.AddRange(infoUpResult.Object);
        else
          throw new Exception(this.DataApp.GetTransl(infoUpResult.GetTxtsError()));
        chgedPgRead.LimitPos += chgedPgRead.LimitMax;
        this.DataApp.BusyIndication.ProgressValue += 5.0;
      }
      while (chgedPgRead.LimitPos == txtsInfoUp.Count);
      List<ChangedStatusText> txtsStatusRem = new List<ChangedStatusText>();
      chgedPgRead.LimitPos = 0U;
      // Deletions are asked for with the same stored times as the updates, so both lists cover the
      // same span of changes.
      chgedPgRead.LastChange = new DateTime?(sync.objDateTimeStatus);
      ResultFunc<List<ChangedStatusText>> statusRemResult;
      do
      {
        statusRemResult = await this.Session.CallServiceFuncAsync<List<ChangedStatusText>>(() => (this.Session.Client as MasterDataSyncClient).GetStatusTextDeletesAsync(chgedPgRead));
        if (!statusRemResult.GetIsError())
          txtsStatusRem.AddRange(statusRemResult.Object);
        else
          throw new Exception(this.DataApp.GetTransl(statusRemResult.GetTxtsError()));
        chgedPgRead.LimitPos += chgedPgRead.LimitMax;
        this.DataApp.BusyIndication.ProgressValue += 5.0;
      }
      while (chgedPgRead.LimitPos == txtsStatusRem.Count);
      List<ChangedInfoText> txtsInfoRem = new List<ChangedInfoText>();
      chgedPgRead.LimitPos = 0U;
      chgedPgRead.LastChange = new DateTime?(sync.objDateTimeInfo);
      ResultFunc<List<ChangedInfoText>> infoRemResult;
      do
      {
        infoRemResult = await this.Session.CallServiceFuncAsync<List<ChangedInfoText>>(() => (this.Session.Client as MasterDataSyncClient).GetInfoTextDeletesAsync(chgedPgRead));
        if (!infoRemResult.GetIsError())
          txtsInfoRem.AddRange(infoRemResult.Object);
        else
          throw new Exception(this.DataApp.GetTransl(infoRemResult.GetTxtsError()));
        chgedPgRead.LimitPos += chgedPgRead.LimitMax;
        this.DataApp.BusyIndication.ProgressValue += 5.0;
      }
      while (chgedPgRead.LimitPos == txtsInfoRem.Count);
      // Each ControlType value has its own three files, named by its integer value n: {n}t.ser for
      // status time keys, {n}evten.ser for texts from the Gb fields and {n}evtde.ser for texts
      // from the De fields. Unlike sync.ser, the time-key file is read outside any try block, so
      // an unreadable file ends the run with an exception.
      foreach (ControlType bCtrlType in Enum.GetValues(typeof (ControlType)))
      {
        string directoryLocalApp = this.DataApp.PathDirectoryLocalApp;
        string filePathTxts = string.Format("{0}{1}{2}t.ser", directoryLocalApp, Path.DirectorySeparatorChar, (int) bCtrlType);
        string filePathEvtMainTxts = string.Format("{0}{1}{2}evten.ser", directoryLocalApp, Path.DirectorySeparatorChar, (int) bCtrlType);
        string filePathEvtAddTxts = string.Format("{0}{1}{2}evtde.ser", directoryLocalApp, Path.DirectorySeparatorChar, (int) bCtrlType);
        bool updateSave = false;
        // Status time keys map main code, then additional code, to a byte time key; information
        // texts carry no time key.
        Dictionary<ushort, Dictionary<ushort, byte>> timeKeysStatus = null;
        if (System.IO.File.Exists(filePathTxts))
        {
          using (FileStream serializationStream = new FileStream(filePathTxts, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, true))
            timeKeysStatus = new BinaryFormatter().Deserialize(serializationStream) as Dictionary<ushort, Dictionary<ushort, byte>>;
        }
        else
          timeKeysStatus = new Dictionary<ushort, Dictionary<ushort, byte>>();
        Dictionary<SCADA.Client.Protocol.evtType, Dictionary<ushort, Dictionary<ushort, string>>> evtMainTxts = this.GetEvtTxts(filePathEvtMainTxts);
        Dictionary<SCADA.Client.Protocol.evtType, Dictionary<ushort, Dictionary<ushort, string>>> evtAddTxts = this.GetEvtTxts(filePathEvtAddTxts);
        // Deletions are applied before updates, so an entry listed in both lists within one run
        // ends up present with the updated text.
        foreach (ChangedStatusText txtsStatus in txtsStatusRem.Where<ChangedStatusText>(txtsStatus => txtsStatus.PlantCode == (int) bCtrlType))
        {
          updateSave = true;
          Dictionary<ushort, byte> timeKeys;
          // Removing the last additional code under a main code also drops the main code, so no
          // empty inner dictionaries stay in the time-key file.
          if (timeKeysStatus.TryGetValue(txtsStatus.Main, out timeKeys))
          {
            timeKeys.Remove(txtsStatus.Add);
            if (timeKeys.Count == 0)
              timeKeysStatus.Remove(txtsStatus.Main);
          }
          // Each deletion is applied to both text dictionaries, since each one holds its own copy
          // of the entry.
          this.RemoveEvtTxt(evtMainTxts[SCADA.Client.Protocol.evtType.Status], txtsStatus.Main, txtsStatus.Add);
          this.RemoveEvtTxt(evtAddTxts[SCADA.Client.Protocol.evtType.Status], txtsStatus.Main, txtsStatus.Add);
        }
        foreach (ChangedInfoText txtsInfo in txtsInfoRem.Where<ChangedInfoText>(txtsInfo => txtsInfo.PlantCode == (int) bCtrlType))
        {
          updateSave = true;
          this.RemoveEvtTxt(evtMainTxts[SCADA.Client.Protocol.evtType.Info], txtsInfo.Main, txtsInfo.Add);
          this.RemoveEvtTxt(evtAddTxts[SCADA.Client.Protocol.evtType.Info], txtsInfo.Main, txtsInfo.Add);
        }
        foreach (ChangedStatusText txtsStatus in txtsStatusUp.Where<ChangedStatusText>(txtsStatus => txtsStatus.PlantCode == (int) bCtrlType))
        {
          updateSave = true;
          Dictionary<ushort, byte> timeKeys;
          // A new main code gets a fresh inner dictionary; an existing additional code simply has
          // its time key overwritten.
          if (!timeKeysStatus.TryGetValue(txtsStatus.Main, out timeKeys))
          {
            timeKeys = new Dictionary<ushort, byte>();
            timeKeysStatus[txtsStatus.Main] = timeKeys;
          }
          timeKeys[txtsStatus.Add] = txtsStatus.TimeKey;
          // The Gb texts go into the evten dictionaries and the De texts into the evtde ones. A
          // null text in either language removes that entry instead of storing null.
          this.UpdateEvtTxt(evtMainTxts[SCADA.Client.Protocol.evtType.Status], txtsStatus.Main, txtsStatus.Add, txtsStatus.MainTextGb, txtsStatus.AddTextGb);
          this.UpdateEvtTxt(evtAddTxts[SCADA.Client.Protocol.evtType.Status], txtsStatus.Main, txtsStatus.Add, txtsStatus.MainTextDe, txtsStatus.AddTextDe);
        }
        foreach (ChangedInfoText TxtsInfo in txtsInfoUp.Where<ChangedInfoText>(TxtsInfo => TxtsInfo.PlantCode == (int) bCtrlType))
        {
          updateSave = true;
          this.UpdateEvtTxt(evtMainTxts[SCADA.Client.Protocol.evtType.Info], TxtsInfo.Main, TxtsInfo.Add, TxtsInfo.MainTextGb, TxtsInfo.AddTextGb);
          this.UpdateEvtTxt(evtAddTxts[SCADA.Client.Protocol.evtType.Info], TxtsInfo.Main, TxtsInfo.Add, TxtsInfo.MainTextDe, TxtsInfo.AddTextDe);
        }
        // The three files are rewritten, truncated by FileMode.Create, only for control types with
        // at least one change; the files of other types are not touched.
        if (updateSave)
        {
          using (FileStream serializationStream = new FileStream(filePathTxts, FileMode.Create))
            new BinaryFormatter().Serialize(serializationStream, timeKeysStatus);
          using (FileStream serializationStream = new FileStream(filePathEvtMainTxts, FileMode.Create))
            new BinaryFormatter().Serialize(serializationStream, evtMainTxts);
          using (FileStream serializationStream = new FileStream(filePathEvtAddTxts, FileMode.Create))
            new BinaryFormatter().Serialize(serializationStream, evtAddTxts);
        }
      }
      // Each stored time only moves forward. The status time takes the latest LastChange from
      // status updates and deletions, the info time takes it from info updates and deletions, and
      // empty lists leave it unchanged. For example, a stored time T with updates up to T+5 min
      // and deletions up to T-10 min ends at T+5 min.
      if (txtsStatusUp.Count > 0)
      {
        DateTime dateTime = txtsStatusUp.Max<ChangedStatusText, DateTime>(txtStatusUp => txtStatusUp.LastChange);
        if (dateTime > sync.objDateTimeStatus)
          sync.objDateTimeStatus = dateTime;
      }
      if (txtsStatusRem.Count > 0)
      {
        DateTime dateTime = txtsStatusRem.Max<ChangedStatusText, DateTime>(txtStatusRem => txtStatusRem.LastChange);
        if (dateTime > sync.objDateTimeStatus)
          sync.objDateTimeStatus = dateTime;
      }
      if (txtsInfoUp.Count > 0)
      {
        DateTime dateTime = txtsInfoUp.Max<ChangedInfoText, DateTime>(txtInfoUp => txtInfoUp.LastChange);
        if (dateTime > sync.objDateTimeInfo)
          sync.objDateTimeInfo = dateTime;
      }
      if (txtsInfoRem.Count > 0)
      {
        DateTime dateTime = txtsInfoRem.Max<ChangedInfoText, DateTime>(txtInfoRem => txtInfoRem.LastChange);
        if (dateTime > sync.objDateTimeInfo)
          sync.objDateTimeInfo = dateTime;
      }
      // sync.ser is written after all text files. If writing a text file throws, the stored times
      // stay old and the next run fetches the same changes again.
      using (FileStream serializationStream = new FileStream(filePathSync, FileMode.Create))
        new BinaryFormatter().Serialize(serializationStream, sync);
      // The texts and time keys cached on first use are read again from the files written above.
      this.DataApp.CfgScada.TxtsEvt.Clear();
      this.DataApp.CfgScada.TimeKeys.Clear();
      this.DataApp.ShowNotificaton("The status texts were updated.");
    }

    /// <summary>
    /// Returns the event texts kept in one file, keyed by event type, then main code, then
    /// additional code. When the file does not exist it returns a new map with empty Status and
    /// Info sections, which the callers index directly.
    /// </summary>
    private Dictionary<SCADA.Client.Protocol.evtType, Dictionary<ushort, Dictionary<ushort, string>>> GetEvtTxts(
      string sFilePath)
    {
      Dictionary<SCADA.Client.Protocol.evtType, Dictionary<ushort, Dictionary<ushort, string>>> evtTxts = null;
      if (System.IO.File.Exists(sFilePath))
      {
        using (FileStream serializationStream = new FileStream(sFilePath, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, true))
          evtTxts = new BinaryFormatter().Deserialize(serializationStream) as Dictionary<SCADA.Client.Protocol.evtType, Dictionary<ushort, Dictionary<ushort, string>>>;
      }
      else
      {
        evtTxts = new Dictionary<SCADA.Client.Protocol.evtType, Dictionary<ushort, Dictionary<ushort, string>>>();
        evtTxts[SCADA.Client.Protocol.evtType.Status] = new Dictionary<ushort, Dictionary<ushort, string>>();
        evtTxts[SCADA.Client.Protocol.evtType.Info] = new Dictionary<ushort, Dictionary<ushort, string>>();
      }
      return evtTxts;
    }

    /// <summary>
    /// Within a main code, the key ushort.MaxValue (65535) holds the main text and every other key
    /// holds an additional text, so one call sets or clears both. For main 12, add 3 and texts "A"
    /// and "B", the inner map of 12 gets 65535 -&gt; "A" and 3 -&gt; "B". A null main text removes
    /// 65535, a null additional text removes key 3. The inner map is created if missing and is
    /// never removed here, even when it ends up empty.
    /// </summary>
    private void UpdateEvtTxt(
      Dictionary<ushort, Dictionary<ushort, string>> txtsEvt,
      ushort wEvtMain,
      ushort wEvtAdd,
      string sEvtMainTxt,
      string sEvtAddTxt)
    {
      Dictionary<ushort, string> dictionary;
      if (!txtsEvt.TryGetValue(wEvtMain, out dictionary))
      {
        dictionary = new Dictionary<ushort, string>();
        txtsEvt[wEvtMain] = dictionary;
      }
      if (sEvtMainTxt != null)
        dictionary[ushort.MaxValue] = sEvtMainTxt;
      else
        dictionary.Remove(ushort.MaxValue);
      if (sEvtAddTxt != null)
        dictionary[wEvtAdd] = sEvtAddTxt;
      else
        dictionary.Remove(wEvtAdd);
    }

    /// <summary>
    /// Drops one additional text, and the whole main code when only the main-text slot 65535 is
    /// left. A map holding 65535 -&gt; "A" and 3 -&gt; "x" loses key 3, keeps only 65535 and is
    /// removed. A map holding only 3 -&gt; "x" becomes empty and stays. An unknown main code is
    /// ignored.
    /// </summary>
    private void RemoveEvtTxt(
      Dictionary<ushort, Dictionary<ushort, string>> txtsEvt,
      ushort wEvtMain,
      ushort wEvtAdd)
    {
      Dictionary<ushort, string> dictionary;
      if (!txtsEvt.TryGetValue(wEvtMain, out dictionary))
        return;
      dictionary.Remove(wEvtAdd);
      if (dictionary.Count != 1 || !dictionary.ContainsKey(ushort.MaxValue))
        return;
      txtsEvt.Remove(wEvtMain);
    }

    public async Task SyncParameterMetaDataAsync() => await this.DataApp.RunLastingActionAync("Synchronizing parameter meta data", new Func<Task>(this.RunSyncParameterMetaDataAsync));

    /// <summary>
    /// Rebuilds the parameter value texts from scratch on every run. It adds 10 to the progress
    /// value at the start and 10 for each page fetched.
    /// </summary>
    private async Task RunSyncParameterMetaDataAsync()
    {
      this.DataApp.BusyIndication.ProgressValue += 10.0;
      // Uses the same paging rule as the text sync: pages of up to 2000 rows, repeated while every
      // page so far was full, and a service error throws with the translated text.
      PagedRead pgRead = new PagedRead() { LimitMax = 2000U };
      List<PlantParameterText> txts = new List<PlantParameterText>();
      pgRead.LimitPos = 0U;
      ResultFunc<List<PlantParameterText>> txtsResult;
      do
      {
        txtsResult = await this.Session.CallServiceFuncAsync<List<PlantParameterText>>(() => (this.Session.Client as MasterDataSyncClient).GetParameterEnumTextRelationsAsync(pgRead));
        if (!txtsResult.GetIsError())
          txts.AddRange(txtsResult.Object);
        else
          throw new Exception(this.DataApp.GetTransl(txtsResult.GetTxtsError()));
        pgRead.LimitPos += pgRead.LimitMax;
        this.DataApp.BusyIndication.ProgressValue += 10.0;
      }
      while (pgRead.LimitPos == txts.Count);
      // Ids is filled as control type, then parameter id cast to ushort, then value to text id; a
      // repeated value within one parameter keeps the last text id.
      MgmtParamCfgValue mgmtParamCfgValue = new MgmtParamCfgValue();
      foreach (PlantParameterText plantParameterText in txts)
      {
        ControlType bKey1 = (ControlType) plantParameterText.PlantCode;
        Dictionary<ushort, Dictionary<double, uint>> idsParameter;
        if (!mgmtParamCfgValue.Ids.TryGetValue(bKey1, out idsParameter))
        {
          idsParameter = new Dictionary<ushort, Dictionary<double, uint>>();
          mgmtParamCfgValue.Ids.Add(bKey1, idsParameter);
        }
        Dictionary<double, uint> idsValue;
        if (!idsParameter.TryGetValue((ushort) plantParameterText.ParameterId, out idsValue))
        {
          idsValue = new Dictionary<double, uint>();
          idsParameter.Add((ushort) plantParameterText.ParameterId, idsValue);
        }
        idsValue[plantParameterText.Value] = plantParameterText.PlantParameterTextId;
      }
      // Enum texts are keyed by text id, so Ids gives the text id for a value and Txts gives the
      // text for that id; a duplicate id keeps the last text.
      List<PlantParameterEnumText> enumTxts = new List<PlantParameterEnumText>();
      pgRead.LimitPos = 0U;
      ResultFunc<List<PlantParameterEnumText>> enumTxtsResult;
      do
      {
        enumTxtsResult = await this.Session.CallServiceFuncAsync<List<PlantParameterEnumText>>(() => (this.Session.Client as MasterDataSyncClient).GetParameterEnumTextAsync(pgRead));
        if (!enumTxtsResult.GetIsError())
          enumTxts.AddRange(enumTxtsResult.Object);
        else
          throw new Exception(this.DataApp.GetTransl(enumTxtsResult.GetTxtsError()));
        pgRead.LimitPos += pgRead.LimitMax;
        this.DataApp.BusyIndication.ProgressValue += 10.0;
      }
      while (pgRead.LimitPos == enumTxts.Count);
      foreach (PlantParameterEnumText plantParameterEnumText in enumTxts)
        mgmtParamCfgValue.Txts[plantParameterEnumText.PlantParameterTextId] = plantParameterEnumText.Text;
      // The new map replaces the one in CfgScada and is then written as indented JSON, overwriting
      // the file named by the FileNameParameterCfgsValues app setting.
      this.DataApp.CfgScada.MgmtParamCfgValue = mgmtParamCfgValue;
      using (System.IO.FileStream cfgValuesFile = new System.IO.FileStream(Path.Combine(this.DataApp.PathDirectoryLocalApp, ConfigurationManager.AppSettings["FileNameParameterCfgsValues"]), FileMode.Create))
        await JsonSerializer.SerializeAsync<MgmtParamCfgValue>(cfgValuesFile, this.DataApp.CfgScada.MgmtParamCfgValue, new JsonSerializerOptions() { WriteIndented = true });
      // Groups come in a single call without paging. An error here throws after the value texts
      // were already replaced and saved, so those stay updated while the groups keep their
      // previous state.
      ResultFunc<Dictionary<byte, Dictionary<byte, PlantParameterMainGroup>>> resultObject = await this.Session.CallServiceFuncAsync<Dictionary<byte, Dictionary<byte, PlantParameterMainGroup>>>(() => (this.Session.Client as MasterDataSyncClient).GetParameterGroupsAsync());
      if (resultObject.GetIsError())
        throw new Exception(this.DataApp.GetTransl(resultObject.GetTxtsError()));
      // The groups are set on CfgScada and then written to the file named by the
      // FileNameGroupsParameter app setting.
      this.DataApp.CfgScada.GroupsParameter = resultObject.Object;
      using (System.IO.FileStream groupsFile = new System.IO.FileStream(Path.Combine(this.DataApp.PathDirectoryLocalApp, ConfigurationManager.AppSettings["FileNameGroupsParameter"]), FileMode.Create))
        await JsonSerializer.SerializeAsync<Dictionary<byte, Dictionary<byte, PlantParameterMainGroup>>>(groupsFile, this.DataApp.CfgScada.GroupsParameter, new JsonSerializerOptions()
        {
          WriteIndented = true
        });
      this.DataApp.ShowNotificaton("The parameter meta data were updated.");
    }
  }
}
