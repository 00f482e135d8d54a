using MELTELIO.SCADA.Util;
using MELTELIO.SCADA.Client.Remote3.Data;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// ViewModel class for the confirmation on exiting the application
    /// </summary>
    public class cfmExitApp
    {
        /// <summary>
        /// Constructor for cfmExitApp class
        /// </summary>
        public cfmExitApp(AppSetting settings)
        {
            Settings = settings;
        }

        /// <summary>
        /// Application settings.
        /// </summary>
        public AppSetting Settings { get; private set; }

        /// <summary>
        /// Disable confirmation dialog
        /// </summary>
        public bool IsNotCfmExitApp
        {
            // Inverted view of the stored flag, so the checkbox reads "do not confirm" while the
            // setting keeps the positive meaning.
            get { return !Settings.IsCfmExitApp; }
            set { Settings.IsCfmExitApp = !value; }
        }
    }
}
