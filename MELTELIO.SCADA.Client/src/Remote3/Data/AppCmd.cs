/*
 * Exposes two commands for the UI: one puts its parameter's text on the clipboard, the other
 * writes a GridView passed as parameter to a CSV file. The export first asks for a target path
 * through GetPathFileSave, which resolves the initial path, prepares its folder and the extension
 * filter, and shows a save dialog owned by the main window. A null path means the dialog was not
 * confirmed, and nothing is written. Errors while writing are shown through the dataApp given to
 * the constructor, which also supplies the translated filter label.
 */
using MELTELIO.SCADA.Client.Remote3.Ui;
using MELTELIO.SCADA.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class AppCmd
    {
        #region Properties

        public RelayCommand CmdCopyText { get; private set; }

        public RelayCommand CmdExportDataGridView { get; private set; }

        #endregion Properties

        #region Fields

        /// <summary>
        /// View model used to show export errors and to translate the filter label; it is set once
        /// in the constructor.
        /// </summary>
        private dataApp appData;

        #endregion Fields

        #region Constructor

        public AppCmd(dataApp appData)
        {
            this.appData = appData;

            CmdCopyText = new RelayCommand(param =>
            {
                // The parameter's ToString result replaces the clipboard text.
                Clipboard.SetText(param.ToString());
            });

            CmdExportDataGridView = new RelayCommand(param =>
            {
                ExportDataGridView(param);
            });
        }

        #endregion Constructor

        #region Methods

        private void ExportDataGridView(object gridView)
        {
            // The exported content is CSV with column headers, and the dialog offers that extension.
            var stringPathFileSel = GetPathFileSave((gridView as GridView).PathFileExportData, new List<string> { "csv" });

            if (stringPathFileSel != null)
            {
                try
                {
                    // FileMode.Create truncates an existing file of the same name, and the using
                    // block closes the stream even when Export throws.
                    using (var streamSave = new FileStream(stringPathFileSel, FileMode.Create))
                        (gridView as GridView).Export(streamSave, new Telerik.Windows.Controls.GridViewExportOptions
                        {
                            Format = Telerik.Windows.Controls.ExportFormat.Csv,
                            ShowColumnHeaders = true
                        });
                }
                catch (Exception ex)
                {
                    // Only the message is shown. The file was already created by FileMode.Create,
                    // so a failed export can leave a partly written file behind.
                    appData.ShowError(ex.Message);
                }
            }
        }

        //Show savefiledialog to get path save
        public string GetPathFileSave(string pathFileInitial = null, List<string> fileExtensionsFilter = null)
        {
            var stringPathFileSel = default(string);
            var fileNameInitial = default(string);
            var dirNameInitial = default(string);
            var filterDisplay = default(string);

            if (!string.IsNullOrEmpty(pathFileInitial))
            {
                // A relative path is resolved against the process's current directory, so the file
                // name and directory can be split from an absolute path.
                pathFileInitial = Path.GetFullPath(pathFileInitial);
                fileNameInitial = Path.GetFileName(pathFileInitial);

                try
                {
                    dirNameInitial = Path.GetDirectoryName(pathFileInitial);

                    // Creating the folder lets the dialog open in it even if it did not exist yet.
                    // If the path is invalid or access is denied, the directory is dropped and the
                    // dialog uses its own start folder.
                    if (!string.IsNullOrEmpty(dirNameInitial))
                        Directory.CreateDirectory(dirNameInitial);
                }
                catch (Exception)
                {
                    dirNameInitial = null;
                }
            }

            if (fileExtensionsFilter != null)
            {
                // With the list ["csv"], the filter becomes the translated "File" followed by "
                // (*.csv)  |*.csv". The text before the bar is what the dialog displays, and the
                // part after it is the match pattern.
                filterDisplay += appData.GetTransl("File");

                foreach (var extensionFilter in fileExtensionsFilter)
                    filterDisplay += string.Format(" (*.{0})  |*.{0}", extensionFilter);
            }

            var saveFileDialog = new Microsoft.Win32.SaveFileDialog
            {
                FileName = fileNameInitial,
                InitialDirectory = dirNameInitial,
                Filter = filterDisplay
            };

            // ShowDialog returns a nullable bool, and only true counts. Cancelling or closing the
            // dialog leaves the result null.
            if (saveFileDialog.ShowDialog(Application.Current.MainWindow) == true)
                stringPathFileSel = saveFileDialog.FileName;

            return stringPathFileSel;
        }

        #endregion Methods
    }
}
