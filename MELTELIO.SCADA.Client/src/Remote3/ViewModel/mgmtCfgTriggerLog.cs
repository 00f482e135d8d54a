/*
 * Manages the saved list of trigger log chart configurations in the same way as the live channel
 * manager. Commands are bound to an observable list of chartCfgTrigLog view models, each wrapping
 * a Data.chartCfgTrigLog. The list is read from and written to one binary file named by the
 * FileNameChartCfgsTrigLog app setting. It also tracks unsaved edits through IsChanged: Add and
 * Remove set it, while Load and Save clear it. Selecting an entry only raises a change
 * notification.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Util;
using MELTELIO.SCADA.View;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class mgmtCfgTriggerLog : mgmtCfg
    {
        #region Constructor
        public mgmtCfgTriggerLog(dataApp dataApp)
        {
            this.dataApp = dataApp;

            CmdLoad = new RelayCommand((object param) => { Load(); });
            objChartCfgsTrigLog = new ObservableCollection<chartCfgTrigLog>();
            CmdAdd = new RelayCommand((object param) => { Add(); });
            // Remove is enabled only while an entry is selected.
            CmdRemove = new RelayCommand((object param) => { Remove(); }, (object param) => { return ChartCfgTrigLogSel != null; });
            CmdSave = new RelayCommand((object param) => { Save(); });
        }
        #endregion

        #region Methods
        void Load()
        {
            // Cleared before reading, so a missing or unreadable file leaves an empty list.
            objChartCfgsTrigLog.Clear();

            string sPath = this.dataApp.PathDirectoryLocalApp + Path.DirectorySeparatorChar + ConfigurationManager.AppSettings["FileNameChartCfgsTrigLog"];

            if (File.Exists(sPath))
            {
                try
                {
                    using (FileStream objFileStream =
                        new FileStream(
                        sPath,
                        FileMode.Open,
                        FileAccess.Read,
                        FileShare.Read,
                        4096, true))
                    {

                        BinaryFormatter objBinaryFormatter = new BinaryFormatter();
                        foreach (Data.chartCfgTrigLog objChartCfgTrigLog in
                            (objBinaryFormatter.Deserialize(objFileStream) as List<Data.chartCfgTrigLog>)!)
                        {
                            // Each loaded configuration goes through AddCntMaxAxisAndSeries before
                            // it is wrapped, so the view models only ever see configurations that
                            // have passed through it.
                            objChartCfgTrigLog.AddCntMaxAxisAndSeries();
                            objChartCfgsTrigLog.Add(new chartCfgTrigLog(objChartCfgTrigLog));
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.dataApp.Dialog.Show(this.dataApp.GetTransl("Error"), ex.Message);
                }
            }

            IsChanged = false;
        }

        void Add()
        {
            // A new entry is built from the selected entry's data when there is one, otherwise
            // from defaults, and is then selected.
            chartCfgTrigLog objChartCfgTrigLogAdd =
                new chartCfgTrigLog(
                ChartCfgTrigLogSel != null ?
                new Data.chartCfgTrigLog(ChartCfgTrigLogSel.objChartCfgTrigLog) :
                new Data.chartCfgTrigLog());

            objChartCfgsTrigLog.Add(objChartCfgTrigLogAdd);
            ChartCfgTrigLogSel = objChartCfgTrigLogAdd;
            IsChanged = true;
        }

        void Remove()
        {
            objChartCfgsTrigLog.Remove(ChartCfgTrigLogSel);
            // Leaves nothing selected, so the CmdRemove condition stays false until another entry
            // is chosen.
            ChartCfgTrigLogSel = null;
            IsChanged = true;
        }

        void Save()
        {
            string sPath = this.dataApp.PathDirectoryLocalApp + Path.DirectorySeparatorChar + ConfigurationManager.AppSettings["FileNameChartCfgsTrigLog"];
            List<Data.chartCfgTrigLog> objChartCfgsTrigLog = new List<Data.chartCfgTrigLog>();

            foreach (chartCfgTrigLog objChartCfgTrigLog in this.objChartCfgsTrigLog)
                objChartCfgsTrigLog.Add(objChartCfgTrigLog.objChartCfgTrigLog);

            try
            {
                // FileMode.Create truncates an existing file, so a successful save writes only the
                // entries currently in the list.
                using (FileStream objFileStream = new FileStream(sPath, FileMode.Create))
                {
                    BinaryFormatter objBinaryFormatter = new BinaryFormatter();
                    objBinaryFormatter.Serialize(objFileStream, objChartCfgsTrigLog);
                }
            }
            catch (Exception ex)
            {
                this.dataApp.Dialog.Show(this.dataApp.GetTransl("Error"), ex.Message);
            }

            IsChanged = false;
        }
        #endregion

        #region Properties
        private dataApp dataApp { get; set; }

        public WindowContent WindowCont { get; set; } = null!;

        public ObservableCollection<chartCfgTrigLog> objChartCfgsTrigLog { get; set; }

        /// <summary>
        /// Backing field; its setter only notifies the view, with none of the channel resets done
        /// by the live channel manager.
        /// </summary>
        chartCfgTrigLog chartCfgTrigLogSel;

        public chartCfgTrigLog ChartCfgTrigLogSel
        {
            get { return chartCfgTrigLogSel; }
            set
            {
                chartCfgTrigLogSel = value;
                OnPropertyChanged("ChartCfgTrigLogSel");
            }
        }
        #endregion
    }
}
