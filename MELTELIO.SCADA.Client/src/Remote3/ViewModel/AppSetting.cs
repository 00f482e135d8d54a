/*
 * Exposes the application settings object to the UI as bindable properties. Every property reads
 * from and writes straight into the wrapped Settings instance, then raises PropertyChanged under
 * the view-model property's own name, so the settings object is updated at once and the view
 * refreshes. Nothing is cached or checked here, so Settings must be non-null for any property to
 * work.
 */
using MELTELIO.SCADA.Client.Remote3.Data;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class AppSetting : MELTELIO.SCADA.Util.Notify
    {
        public AppSetting(MELTELIO.SCADA.Client.Remote3.Data.AppSetting appSetting)
        {
            // The settings object is kept by reference, not copied, so changes made through this
            // view model are visible to any other holder of the same instance.
            Settings = appSetting;
        }

        public MELTELIO.SCADA.Client.Remote3.Data.AppSetting Settings { get; private set; }

        public bool IsCfmExitApp
        {
            get
            {
                return Settings.IsCfmExitApp;
            }
            set
            {
                Settings.IsCfmExitApp = value;
                OnPropertyChanged("IsCfmExitApp");
            }
        }

        /// <summary>
        /// Stored as given with no range check; any double, including negative values, is written
        /// through unchanged.
        /// </summary>
        public double AvailLimitValueColorDisplay
        {
            get
            {
                return Settings.AvailLimitValueColorDisplay;
            }
            set
            {
                Settings.AvailLimitValueColorDisplay = value;
                OnPropertyChanged("AvailLimitValueColorDisplay");
            }
        }

        /// <summary>
        /// Any string, including null or empty, is stored; no path check is made here.
        /// </summary>
        public string DlDestFileDir
        {
            get
            {
                return Settings.DlDestFileDir;
            }
            set
            {
                Settings.DlDestFileDir = value;
                OnPropertyChanged("DlDestFileDir");
            }
        }

        public bool UseSugByteCntPerBlock
        {
            get
            {
                return Settings.UseSugByteCntPerBlock;
            }
            set
            {
                Settings.UseSugByteCntPerBlock = value;
                OnPropertyChanged("UseSugByteCntPerBlock");
            }
        }

        public mapProvider MapProvider 
        {
            get
            {
                return Settings.MapProvider;
            }
            set
            {
                Settings.MapProvider = value;
                OnPropertyChanged("MapProvider");
            }
        }

        /// <summary>
        /// Backed by Settings.FileNameClient, but the notification uses the name FileNameClientSsh,
        /// since that is the name views bind to.
        /// </summary>
        public string FileNameClientSsh
        {
            get
            {
                return Settings.FileNameClient;
            }
            set
            {
                Settings.FileNameClient = value;
                OnPropertyChanged("FileNameClientSsh");
            }
        }

        public string FileNameClientSftp
        {
            get
            {
                return Settings.FileNameClientSftp;
            }
            set
            {
                Settings.FileNameClientSftp = value;
                OnPropertyChanged("FileNameClientSftp");
            }
        }

        public string PathDirectoryReportGeneration
        {
            get
            {
                return Settings.PathDirectoryReportGeneration;
            }
            set
            {
                Settings.PathDirectoryReportGeneration = value;
                OnPropertyChanged("PathDirectoryReportGeneration");
            }
        }
    }
}
