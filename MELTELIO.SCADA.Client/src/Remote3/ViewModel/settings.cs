using MELTELIO.SCADA.Util;
using System.Linq;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// ViewModel for component settings.
    /// </summary>
    public class settings : Notify
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="settings">Reference of underlying Remote3 settings.</param>
        public settings( MELTELIO.SCADA.Client.Remote3.settings settings )
        {
            // The wrapped settings object is shared, so every setter below writes straight into it
            // and raises change notification for bindings; nothing is copied or validated here.
            Settings = settings;
        }

        /// <summary>
        /// Reference of underlying Remote3 settings.
        /// </summary>
        public MELTELIO.SCADA.Client.Remote3.settings Settings { get; private set; }

        /// <summary>
        /// Value for scaling of signal (parameter) "AvailAboveLimit", "AvailBelowLimit" used for display with map view.
        /// </summary>
        public double AvailLimitValueColorDisplay
        {
            get { return Settings.dAvailLimitValueColorDisplay; }
            // The value is stored before the notification, so bound views that re-read the
            // property see the new value.
            set { Settings.dAvailLimitValueColorDisplay = value; OnPropertyChanged(nameof(AvailLimitValueColorDisplay)); }
        }

        /// <summary>
        /// Path for downloading of files from WEC.
        /// </summary>
        public string DlDestFileDir
        {
            get { return Settings.pstrDlDestFileDir; }
            set { Settings.pstrDlDestFileDir = value; OnPropertyChanged(nameof(DlDestFileDir)); }
        }
        /// <summary>
        /// Suggest byte count in protocol blocks.
        /// </summary>
        public bool UseSugByteCntPerBlock
        {
            get { return Settings.oUseSugByteCntPerBlock; }
            set { Settings.oUseSugByteCntPerBlock = value; OnPropertyChanged(nameof(UseSugByteCntPerBlock)); }
        }
        /// <summary>
        /// Selects the map provider used by the map view; the enum value is stored as is.
        /// </summary>
        public mapProvider MapProvider
        {
            get { return Settings.eMapProvider; }
            set { Settings.eMapProvider = value; OnPropertyChanged(nameof(MapProvider)); }
        }

        /// <summary>
        /// The view model name differs from the stored member, so bindings must use this property
        /// name in the change notification.
        /// </summary>
        public string FileNameClientSsh
        {
            get { return Settings.FileNameClient; }
            set { Settings.FileNameClient = value; OnPropertyChanged(nameof(FileNameClientSsh)); }
        }
        public string FileNameClientSftp
        {
            get { return Settings.FileNameClientSftp; }
            set { Settings.FileNameClientSftp = value; OnPropertyChanged(nameof(FileNameClientSftp)); }
        }

        /// <summary>
        /// Directory used for report generation; the string is passed through unchecked, so empty
        /// or null is stored as given.
        /// </summary>
        public string PathDirectoryReportGeneration
        {
            get { return Settings.PathDirectoryReportGeneration; }
            set { Settings.PathDirectoryReportGeneration = value; OnPropertyChanged(nameof(PathDirectoryReportGeneration)); }
        }
    }
}
