/*
 * View-model logic for generating data reports and status reports. Each kind has a pair of
 * commands. The Get command, enabled once a user is logged in, prepares a request object and opens
 * a dialog bound to it. The Exe command, enabled only when that request is complete and valid,
 * builds the report, lists missing files, adds non-CSV results to objReports and switches the UI
 * to the report tab. Request objects are created once and reused, so dialog settings persist
 * between runs except for the plant selection.
 */
using MELTELIO.SCADA.Util;
using MELTELIO.SCADA.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class reportMgmt : Notify
    {
        public reportMgmt(dataApp objDataApp)
        {
            this.objDataApp = objDataApp;
            // Opening the data report dialog needs only an active login; the parameter may be a
            // LocationScada to preselect.
            objCmdGenerateReportDataGet = new RelayCommand
            (
                param => GenerateReportDataGet(param),
                param => objDataApp.Login != null
            );
            objCmdGenerateReportDataExe = new RelayCommand
            (
                param => GenerateReportDataExe(),
                param => objReportDataGet == null                                                     ?
                              false                                                                   :
                              (
                                  !objReportDataGet.SelLocation.HasValue                              ||
                                  objReportDataGet.objSelPlants.Count == 0                            ||
                                  !objReportDataGet.DateTimeFrom.HasValue                             ||
                                  !objReportDataGet.DateTimeTo.HasValue                               ||
                                  objReportDataGet.DateTimeTo.Value < objReportDataGet.DateTimeFrom.Value ||
                                  !objReportDataGet.SelPresentation.HasValue                          ||
                                  !Directory.Exists(objReportDataGet.objDirectory.sPath)              ||
                                  objReportDataGet.SelType == null                                    ||
                                  !objReportDataGet.SelInterval.HasValue
                              )                                                                       ?
                              false                                                                   :
                              true
            );
            objCmdGenerateReportEvtGet = new RelayCommand
            (
                param => GenerateReportEvtGet(param),
                param => objDataApp.Login != null
            );
            objCmdGenerateReportEvtExe = new RelayCommand
            (
                param => GenerateReportEvtExe(),
                param => objReportEventGet == null                                                    ?
                              false                                                                   :
                              (
                                  !objReportEventGet.SelLocation.HasValue                              ||
                                  objReportEventGet.objSelPlants.Count == 0                            ||
                                  !objReportEventGet.DateTimeFrom.HasValue                             ||
                                  !objReportEventGet.DateTimeTo.HasValue                               ||
                                  objReportEventGet.DateTimeTo.Value < objReportEventGet.DateTimeFrom.Value ||
                                  !objReportEventGet.SelPresentation.HasValue                          ||
                                  !Directory.Exists(objReportEventGet.objDirectory.sPath)
                              )                                                                       ?
                              false                                                                   :
                              true
            );
            objReports = new ObservableCollection<report>();
        }
        private dataApp objDataApp { get; set; }
        /// <summary>
        /// Set lazily by the Get command and read by the Exe command's can-execute check, which
        /// returns false while it is null.
        /// </summary>
        public reportDataGet objReportDataGet { get; set; }
        public reportEvtGet objReportEventGet { get; set; }
        public RelayCommand objCmdGenerateReportDataGet { get; private set; }
        public RelayCommand objCmdGenerateReportDataExe { get; private set; }
        public RelayCommand objCmdGenerateReportEvtGet { get; private set; }
        public RelayCommand objCmdGenerateReportEvtExe { get; private set; }
        /// <summary>
        /// Holds the generated non-CSV reports in creation order; SelReport points at the latest
        /// one after each run.
        /// </summary>
        public ObservableCollection<report> objReports { get; private set; }
        private report objSelReport { get; set; }
        /// <summary>
        /// The setter raises a change notification so bound views follow the selected report.
        /// </summary>
        public report SelReport
        {
            get
            {
                return objSelReport;
            }
            set
            {
                objSelReport = value;
                OnPropertyChanged("SelReport");
            }
        }
        private void GenerateReportDataGet(object objItem)
        {
            // The first call creates the request with the app's locations; later calls keep the
            // earlier settings and clear only the selected plants.
            if (objReportDataGet == null)
            {
                objReportDataGet = new reportDataGet();
                objReportDataGet.objLocations = objDataApp.Locations;
            }
            else
            {
                objReportDataGet.objSelPlants.Clear();
            }
            // The output directory is re-read from settings on every open and falls back to the
            // user's Personal folder when unset.
            string sPath = (System.Windows.Application.Current as applicationRemote).DataApp.Settings.PathDirectoryReportGeneration;
            objReportDataGet.objDirectory.sPath = sPath != null ? sPath : Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            LocationScada objLocationScada = objItem as LocationScada;
            // Opening from a location preselects it if it is known and sets type WECSTD; otherwise
            // location and type keep their current values.
            if (objLocationScada != null)
            {
                SetLocation(objReportDataGet, objLocationScada);
                objReportDataGet.SelType = "WECSTD";
            }
            objDataApp.Dialog.Show(objDataApp.GetTransl("Generate data report"), objCmdGenerateReportDataExe, objReportDataGet);
        }
        private void GenerateReportDataExe()
        {
            try
            {
                // A fresh reportData is created on each run and writes into the directory chosen
                // in the dialog.
                reportData objReportData = new reportData(objDataApp, objReportDataGet.objDirectory);
                // Cleared before Generate, so a non-null list afterwards means this run found
                // missing files; they are shown as info without stopping the report.
                objReportData.FilesMissing = null;
                objReportData.Generate(objReportDataGet);
                if (objReportData.FilesMissing != null)
                {
                    Message msg = new Message(objDataApp.GetTransl("The following files are missing and must be downloaded:"), objReportData.FilesMissing);
                    objDataApp.Dialog.Show(objDataApp.GetTransl("Info"), msg);
                }
                // CSV output is not listed or selected, but the report tab is still shown.
                if (objReportDataGet.SelPresentation != reportGet.presentation.Csv)
                {
                    objReports.Add(objReportData);
                    SelReport = objReportData;
                }
                ShowReport();
            }
            catch (Exception exc)
            {
                // Any exception from building or generating is shown as an error dialog, and
                // nothing is added to objReports.
                objDataApp.Dialog.Show(objDataApp.GetTransl("Error"), exc.Message);
            }
        }
        private void GenerateReportEvtGet(object objItem)
        {
            // Mirrors the data report preparation, but selecting a location sets no type.
            if (objReportEventGet == null)
            {
                objReportEventGet = new reportEvtGet();
                objReportEventGet.objLocations = objDataApp.Locations;
            }
            else
            {
                objReportEventGet.objSelPlants.Clear();
            }
            string sPath = (System.Windows.Application.Current as applicationRemote).DataApp.Settings.PathDirectoryReportGeneration;
            objReportEventGet.objDirectory.sPath = sPath != null ? sPath : Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            LocationScada objLocationScada = objItem as LocationScada;
            if (objLocationScada != null)
            {
                SetLocation(objReportEventGet, objLocationScada);
            }
            objDataApp.Dialog.Show(objDataApp.GetTransl("Generate status report"), objCmdGenerateReportEvtExe, objReportEventGet);
        }
        private void GenerateReportEvtExe()
        {
            try
            {
                reportEvt objReportEvt = new reportEvt(objDataApp, objReportEventGet.objDirectory);
                // Same flow as for the data report: missing files are informational and CSV output
                // is not listed.
                objReportEvt.FilesMissing = null;
                objReportEvt.Generate(objReportEventGet);
                if (objReportEvt.FilesMissing != null)
                {
                    Message msg = new Message(objDataApp.GetTransl("The following files are missing and must be downloaded:"), objReportEvt.FilesMissing);
                    objDataApp.Dialog.Show(objDataApp.GetTransl("Info"), msg);
                }
                if (objReportEventGet.SelPresentation != reportGet.presentation.Csv)
                {
                    objReports.Add(objReportEvt);
                    SelReport = objReportEvt;
                }
                ShowReport();
            }
            catch (Exception exc)
            {
                objDataApp.Dialog.Show(objDataApp.GetTransl("Error"), exc.Message);
            }
        }
        private void SetLocation(reportGet objReportGet, LocationScada objLocation)
        {
            // The location's iId is cast to uint to match the objLocations keys; an unknown id
            // leaves SelLocation as it was.
            uint idLocation = (uint)objLocation.iId;
            if (objReportGet.objLocations.ContainsKey(idLocation))
            {
                objReportGet.SelLocation = new KeyValuePair<uint, MELTELIO.SCADA.Remote3.Site.Site>(idLocation, objReportGet.objLocations[idLocation]);
            }
        }
        private void ShowReport()
        {
            // Assumes the app is applicationRemote, MgmtContent has at least one entry, and the
            // resources hold a contLocs under 'ContLocs'. Selecting the first content entry and
            // then the report tab brings the report view forward.
            applicationRemote appRemote = Application.Current as applicationRemote;
            appRemote.DataApp.MgmtContent[0].IsSelected = true;
            contLocs contLocs = appRemote.Resources["ContLocs"] as contLocs;
            contLocs.TabItemReport.IsSelected = true;
        }
    }
}
