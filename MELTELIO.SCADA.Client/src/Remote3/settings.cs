/*
 * Holds the user's application settings as public read-write members. The XmlType attribute names
 * the type "Settings" when it is written as XML. One constructor fills the defaults and the other
 * copies an existing instance, so the settings can be edited on a copy and the original kept.
 */
using System;
using MELTELIO.SCADA.Commons.Enum;
using Newtonsoft.Json.Linq;
using Telerik.Windows.Controls.Map;
using Telerik.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
  [Serializable]
  [System.Xml.Serialization.XmlType("Settings")]
  public class settings
  {
    /// <summary>
    /// Defaults include 2048 bytes per block, an availability limit of 97, a monthly update check
    /// and OpenStreetMap with an empty key. sLanguage, pstrDateTimeUpdateCheck,
    /// PathDirectoryReportGeneration and DateTimeToIgnoreExpiredCertificate stay null.
    /// </summary>
    public settings()
    {
      this.IsCfmExitApp = true;
      this.b1stView = view.Wecs;
      this.oIsAlwaySyncMode = false;
      this.pstrDlDestFileDir = ".";
      this.oUseSugByteCntPerBlock = true;
      this.wReqByteCntPerBlock = (ushort) 2048;
      this.dAvailLimitValueColorDisplay = 97.0;
      this.eMapProvider = mapProvider.OpenStreetMap;
      this.pstrFilePathUpdateCheck = "http://update1.vendor.example/";
      this.pstrFileNameUpdateCheck = "release.xml";
      this.eUpdateCheck = updateCheck.Month;
      this.pstrMapProviderKey = "";
      this.IsSyncMasterData = true;
      this.FileNameClient = null;
      this.FileNameClientSftp = null;
      this.IsShowLocationName = false;
    }

    /// <summary>
    /// Copies the properties one by one. They are all value types, nullable values or immutable
    /// strings, so the copy can be changed without touching the source.
    /// </summary>
    public settings(settings settings)
    {
      this.IsCfmExitApp = settings.IsCfmExitApp;
      this.sLanguage = settings.sLanguage;
      this.b1stView = settings.b1stView;
      this.oIsAlwaySyncMode = settings.oIsAlwaySyncMode;
      this.pstrDlDestFileDir = settings.pstrDlDestFileDir;
      this.oUseSugByteCntPerBlock = settings.oUseSugByteCntPerBlock;
      this.wReqByteCntPerBlock = settings.wReqByteCntPerBlock;
      this.dAvailLimitValueColorDisplay = settings.dAvailLimitValueColorDisplay;
      this.eMapProvider = settings.eMapProvider;
      this.pstrMapProviderKey = settings.pstrMapProviderKey;
      this.pstrFilePathUpdateCheck = settings.pstrFilePathUpdateCheck;
      this.pstrFileNameUpdateCheck = settings.pstrFileNameUpdateCheck;
      this.eUpdateCheck = settings.eUpdateCheck;
      this.pstrDateTimeUpdateCheck = settings.pstrDateTimeUpdateCheck;
      this.IsSyncMasterData = settings.IsSyncMasterData;
      this.FileNameClient = settings.FileNameClient;
      this.FileNameClientSftp = settings.FileNameClientSftp;
      this.IsShowLocationName = settings.IsShowLocationName;
      this.PathDirectoryReportGeneration = settings.PathDirectoryReportGeneration;
    }

    public bool IsCfmExitApp { get; set; }

    public string sLanguage { get; set; }

    public view b1stView { get; set; }

    public bool oIsAlwaySyncMode { get; set; }

    public string pstrDlDestFileDir { get; set; }

    public bool oUseSugByteCntPerBlock { get; set; }

    public ushort wReqByteCntPerBlock { get; set; }

    public double dAvailLimitValueColorDisplay { get; set; }

    public mapProvider eMapProvider { get; set; }

    public string pstrMapProviderKey { get; set; }

    public string pstrFilePathUpdateCheck { get; set; }

    public string pstrFileNameUpdateCheck { get; set; }

    public updateCheck eUpdateCheck { get; set; }

    /// <summary>
    /// Null until a value is stored.
    /// </summary>
    public DateTime? pstrDateTimeUpdateCheck { get; set; }

    public bool IsSyncMasterData { get; set; }

    public string FileNameClient { get; set; }

    public string FileNameClientSftp { get; set; }

    public bool IsShowLocationName { get; set; }

    public string PathDirectoryReportGeneration { get; set; }

    /// <summary>
    /// A public field, not a property. XmlSerializer writes public fields as well, and this one
    /// starts as null.
    /// </summary>
    public DateTime? DateTimeToIgnoreExpiredCertificate;
  }
}
