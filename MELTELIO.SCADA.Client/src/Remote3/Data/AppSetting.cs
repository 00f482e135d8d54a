/*
 * Holds the client's user settings as plain properties. The parameterless constructor sets
 * defaults only for properties that need a non-zero start: exit confirmation and master data sync
 * on, a download directory, the suggested block size option with 2048 bytes requested, the Wecs
 * view, the map provider, and the update check location and monthly interval. Every other property
 * stays false, null or zero. The copy constructor copies each of the twenty properties by hand, so
 * a newly added property must also be copied there, or clones will get its default.
 */
using System;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class AppSetting
    {
        #region Constructor

        public AppSetting() //Create default app setting
        {
            IsCfmExitApp = true;
            View = view.Wecs;
            // "." is a relative path, so it resolves against the process's current directory at
            // the time it is used.
            DlDestFileDir = ".";
            UseSugByteCntPerBlock = true;
            ReqByteCntPerBlock = 2048;
            AvailLimitValueColorDisplay = 97;
            MapProvider = mapProvider.OpenStreetMap;
            FilePathUpdateCheck = "http://update1.example/";
            FileNameUpdateCheck = "release.xml";
            UpdateCheck = updateCheck.Month;
            IsSyncMasterData = true;
        }

        /// <summary>
        /// Every property is a value type, a nullable value or a string, so the clone shares no
        /// mutable state with its source.
        /// </summary>
        public AppSetting(AppSetting appSetting) //Clone app setting
        {
            IsCfmExitApp = appSetting.IsCfmExitApp;
            Language = appSetting.Language;
            View = appSetting.View;
            IsAlwaySyncMode = appSetting.IsAlwaySyncMode;
            DlDestFileDir = appSetting.DlDestFileDir;
            UseSugByteCntPerBlock = appSetting.UseSugByteCntPerBlock;
            ReqByteCntPerBlock = appSetting.ReqByteCntPerBlock;
            AvailLimitValueColorDisplay = appSetting.AvailLimitValueColorDisplay;
            MapProvider = appSetting.MapProvider;
            MapProviderKey = appSetting.MapProviderKey;
            FilePathUpdateCheck = appSetting.FilePathUpdateCheck;
            FileNameUpdateCheck = appSetting.FileNameUpdateCheck;
            UpdateCheck = appSetting.UpdateCheck;
            DateTimeUpdateCheck = appSetting.DateTimeUpdateCheck;
            IsSyncMasterData = appSetting.IsSyncMasterData;
            FileNameClient = appSetting.FileNameClient;
            FileNameClientSftp = appSetting.FileNameClientSftp;
            IsShowLocationName = appSetting.IsShowLocationName;
            DateTimeToIgnoreExpiredCertificate = appSetting.DateTimeToIgnoreExpiredCertificate;
            PathDirectoryReportGeneration = appSetting.PathDirectoryReportGeneration;
        }

        #endregion Constructor

        #region Properties

        public bool IsCfmExitApp { get; set; }
        public string Language { get; set; }
        public view View { get; set; } //Current view
        public bool IsAlwaySyncMode { get; set; }
        public string DlDestFileDir { get; set; }
        public bool UseSugByteCntPerBlock { get; set; }
        /// <summary>
        /// As a UInt16, a request is capped at 65535 bytes; the default of 2048 is well inside
        /// that.
        /// </summary>
        public UInt16 ReqByteCntPerBlock { get; set; } //Maximum requested byte count per block
        public double AvailLimitValueColorDisplay { get; set; } //Show warning color if value is below
        public mapProvider MapProvider { get; set; } //Current map provider
        public string MapProviderKey { get; set; }
        public string FilePathUpdateCheck { get; set; }
        public string FileNameUpdateCheck { get; set; }
        public updateCheck UpdateCheck { get; set; }
        /// <summary>
        /// Stays null until set, because the default constructor leaves it unset.
        /// </summary>
        public DateTime? DateTimeUpdateCheck { get; set; }
        public bool IsSyncMasterData { get; set; }
        public string FileNameClient { get; set; }
        public string FileNameClientSftp { get; set; }
        public bool IsShowLocationName { get; set; } //Show location name or ID
        public DateTime? DateTimeToIgnoreExpiredCertificate { get; set; } //Date up to which the expiration warning is ignored
        public string PathDirectoryReportGeneration { get; set; }

        #endregion Properties
    }
}
