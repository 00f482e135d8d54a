/*
 * Manages the saved list of live chart channel configurations. A common base exposes load, add,
 * remove and save commands plus a change flag. mgmtCfgLiveCh binds these to an observable list of
 * cfgChartLiveCh view models, each wrapping a Data.cfgChartLiveCh. Load and Save move the whole
 * list to and from one binary file in the local application directory, named by the
 * FileNameCfgChartLiveCh app setting. Changing the selection clears the selected configuration's
 * channel values and the shared live sample buffer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// Base for the configuration managers; the commands stay null until a subclass constructor
    /// assigns them.
    /// </summary>
    public class mgmtCfg : Notify
    {
        #region Constructors
        public mgmtCfg()
        {
        }
        #endregion

        #region Properties
        public RelayCommand CmdLoad { get; protected set; }

        public RelayCommand CmdAdd { get; protected set; }

        public RelayCommand CmdRemove { get; protected set; }

        public RelayCommand CmdSave { get; protected set; }

        public bool IsChanged { get; set; }
        #endregion
    }

    public class mgmtCfgLiveCh : mgmtCfg
    {
        #region Constructors
        public mgmtCfgLiveCh(dataApp objDataApp)
        {
            this.objDataApp = objDataApp;

            CmdLoad = new RelayCommand((object param) => { Load(); });
            CmdAdd = new RelayCommand((object param) => { Add(); });
            // Remove is enabled only while an item is selected, so the command never hands it a
            // null selection.
            CmdRemove = new RelayCommand((object param) => { Remove(); }, (object param) => { return CfgChartLiveChSel != null; });
            CmdSave = new RelayCommand((object param) => { Save(); });

            objCfgChartLiveChs = new ObservableCollection<cfgChartLiveCh>();
        }
        #endregion

        #region Methods
        void Load()
        {
            // The list is cleared first, so a missing file or a failed read leaves it empty;
            // deserialization finishes before any item is added.
            objCfgChartLiveChs.Clear();

            string sPath = objDataApp.PathDirectoryLocalApp + Path.DirectorySeparatorChar + ConfigurationManager.AppSettings["FileNameCfgChartLiveCh"];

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
                        // If the file holds anything other than a List of Data.cfgChartLiveCh,
                        // this yields null and the loop throws, which ends in the error dialog
                        // below.
                        foreach (Data.cfgChartLiveCh objCfgChartLiveCh in
                            (objBinaryFormatter.Deserialize(objFileStream) as List<Data.cfgChartLiveCh>)!)
                            objCfgChartLiveChs.Add(new cfgChartLiveCh(objCfgChartLiveCh));
                    }
                }
                catch (Exception ex)
                {
                    objDataApp.Dialog.Show(objDataApp.GetTransl("Error"), ex.Message);
                }
            }
        }

        void Add()
        {
            // With a selection, the new entry is constructed from the selected entry's data;
            // otherwise it starts from defaults. It then becomes the selection, which also resets
            // channels.
            cfgChartLiveCh objCfgChartLiveChAdd =
                new cfgChartLiveCh(
                CfgChartLiveChSel != null ?
                new Data.cfgChartLiveCh(CfgChartLiveChSel.objCfgChartLiveCh) :
                new Data.cfgChartLiveCh());

            objCfgChartLiveChs.Add(objCfgChartLiveChAdd);
            CfgChartLiveChSel = objCfgChartLiveChAdd;
        }

        void Remove()
        {
            objCfgChartLiveChs.Remove(CfgChartLiveChSel);
            CfgChartLiveChSel = null;
        }

        void Save()
        {
            string sPath = objDataApp.PathDirectoryLocalApp + Path.DirectorySeparatorChar + ConfigurationManager.AppSettings["FileNameCfgChartLiveCh"];
            List<Data.cfgChartLiveCh> objCfgChartLiveChs = new List<Data.cfgChartLiveCh>();

            foreach (cfgChartLiveCh objCfgChartLiveCh in this.objCfgChartLiveChs)
                objCfgChartLiveChs.Add(objCfgChartLiveCh.objCfgChartLiveCh);

            try
            {
                // FileMode.Create replaces any existing file, so a successful save leaves exactly
                // the current list in it.
                using (FileStream objFileStream = new FileStream(sPath, FileMode.Create))
                {
                    BinaryFormatter objBinaryFormatter = new BinaryFormatter();
                    objBinaryFormatter.Serialize(objFileStream, objCfgChartLiveChs);
                }
            }
            catch (Exception ex)
            {
                objDataApp.Dialog.Show(objDataApp.GetTransl("Error"), ex.Message);
            }
        }
        #endregion

        #region Properties
        dataApp objDataApp { get; set; }

        public ObservableCollection<cfgChartLiveCh> objCfgChartLiveChs { get; set; }

        cfgChartLiveCh objCfgChartLiveChSel { get; set; }

        public cfgChartLiveCh CfgChartLiveChSel
        {
            get { return this.objCfgChartLiveChSel; }
            set
            {
                this.objCfgChartLiveChSel = value;
                OnPropertyChanged("CfgChartLiveChSel");

                // Runs on every selection change, including the change to null after Remove.
                ResetChannels();
            }
        }

        /// <summary>
        /// Clears each channel value and plant key flag of the selected configuration. It then
        /// empties the objDataApp.MgmtLiveCh sample buffer, even when nothing is selected.
        /// </summary>
        public void ResetChannels()
        {
            if (this.objCfgChartLiveChSel != null)
            {
                foreach (liveCh objLiveCh in this.objCfgChartLiveChSel.LiveChs)
                {
                    objLiveCh.Value = null;
                    objLiveCh.oIsKeySetAtPlant = false;
                }
            }

            objDataApp.MgmtLiveCh.Samples.Clear();
        }
        #endregion
    }
}
