namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Windows;
    using System.Windows.Controls;
    using MELTELIO.SCADA.Client.Remote3.ViewModel;

    /// <summary>
    /// Interaction logic for Settings.xaml
    /// </summary>
    public partial class settings : Grid
    {
        /// <summary>
        /// Initializes a new instance of the settings class.
        /// </summary>
        public settings()
        {
            // This must run before any of the click handlers below can be raised from the XAML
            // buttons.
            this.InitializeComponent();
        }

        /// <summary>
        /// Handles the Click event of the Select Button control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="pstrEvtArgs">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ButtonSelectClick(object sender, RoutedEventArgs pstrEvtArgs)
        {
            // Each click creates a new dialog, so no selection is carried over from an earlier
            // click.
            var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();

            // A cancelled or closed dialog leaves the setting unchanged.
            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The button's Tag must hold the AppSetting to edit. The chosen path is written
                // there rather than to the data context.
                var appSetting = (sender as Button).Tag as AppSetting;
                // This stores the full selected folder path as the download destination directory.
                appSetting.DlDestFileDir = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Handles the Click event of the ButtonSelectPathDirectoryReportGeneration control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="pstrEvtArgs">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ButtonSelectPathDirectoryReportGenerationClick(object sender, RoutedEventArgs pstrEvtArgs)
        {
            // This mirrors the download folder picker, but targets the report generation
            // directory.
            var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();

            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The Tag must reference the same kind of AppSetting object as the other picker
                // buttons.
                var appSetting = (sender as Button).Tag as AppSetting;
                appSetting.PathDirectoryReportGeneration = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Handles the Click event of the Select Button control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="evtArgs">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ButtonSelectFileNameClientClick(object sender, RoutedEventArgs evtArgs)
        {
            // This is a file picker, not a folder picker. The stored value is a full file name
            // including its path.
            var folderBrowserDialog = new System.Windows.Forms.OpenFileDialog();

            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The setting is only written when the user confirms the dialog with OK.
                var appSetting = (sender as Button).Tag as AppSetting;
                appSetting.FileNameClientSsh = folderBrowserDialog.FileName;
            }
        }

        /// <summary>
        /// Handles the Click event of the Select Button control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="evtArgs">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ButtonSelectFileNameClientSftpClick(object sender, RoutedEventArgs evtArgs)
        {
            // The same pattern as the SSH client picker, but the chosen file is stored as the SFTP
            // client.
            var folderBrowserDialog = new System.Windows.Forms.OpenFileDialog();

            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The button's Tag supplies the AppSetting object that receives the chosen file
                // name.
                var appSetting = (sender as Button).Tag as AppSetting;
                appSetting.FileNameClientSftp = folderBrowserDialog.FileName;
            }
        }
    }
}
