/*
 * Represents one open report. It holds the displayed document sequence, a name, and the directory
 * where an XPS file of that name is stored. Its save command converts that XPS file to a PDF at a
 * path the user picks. Its close command removes this instance from the session user's report
 * list. sName and objDirectory must be set before saving.
 */
using Microsoft.Win32;
using PdfSharp.Xps;
using MELTELIO.SCADA.Model;
using MELTELIO.SCADA.Util;
using System;
using System.IO;
using System.Printing;
using System.Windows;
using System.Windows.Documents;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class report : Notify
    {
        public report(dataApp dataApp, directory directory)
        {
            this.dataApp = dataApp;
            objDirectory = directory;

            objCmdSavePdfGet = new RelayCommand(param => { SavePdfGet(); });

            objCmdCloseReport = new RelayCommand(param => { CloseReport(); });
        }

        void SavePdfGet()
        {
            // The dialog opens in the user's Personal folder and suggests sName + ".pdf"; the
            // filter label is translated.
            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                FileName = sName + ".pdf",
                Filter = (Application.Current as applicationRemote).DataApp.GetTransl("Portable document format") + " (.pdf)|*.pdf",
            };

            // ShowDialog returns a nullable bool, and a null result is treated as cancel.
            if (saveFileDialog.ShowDialog(Application.Current.MainWindow).GetValueOrDefault())
            {
                try
                {
                    // Example: sPath "C:\r" and sName "A" read "C:\r\A.xps".
                    XpsConverter.Convert(Path.Combine(objDirectory.sPath, sName + ".xps"), saveFileDialog.FileName, 0);                    
                }
                catch (Exception ex)
                {
                    // The conversion error message is shown in a dialog with a translated title.
                    dataApp dataApp = (Application.Current as applicationRemote).DataApp;
                    dataApp.Dialog.Show(dataApp.GetTransl("Error"), ex.Message);
                }
            }
        }
        void CloseReport()
        {            
            this.dataApp.SessionUser.ReportMgmt.objReports.Remove(this);
        }

        protected dataApp dataApp { get; set; }

        public directory objDirectory { get; set; }
        public string sName { get; set; }

        public RelayCommand objCmdSavePdfGet { get; private set; }
        public RelayCommand objCmdCloseReport { get; set; }

        FixedDocumentSequence fixedDocSeq { get; set; }

        /// <summary>
        /// Only this public wrapper raises a change notification; the private property above it
        /// does not.
        /// </summary>
        public FixedDocumentSequence FixedDocSeq
        {
            get { return fixedDocSeq; }
            set
            {
                fixedDocSeq = value;
                OnPropertyChanged("FixedDocSeq");
            }
        }

        /// <summary>
        /// It has no change notification, so the UI does not see later changes to it.
        /// </summary>
        public PageOrientation? pageOrientation { get; set;  }

    }
}
