/*
 * Launches an external trigger logger program for a device event. The view offers
 * TriggerLoggerApps and the chosen entry goes into TriggerLoggerApp. CmdRunTriggerLoggerApp is
 * enabled only while one is chosen, and starts its executable for the plant selected in the main
 * window's location tree.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Client.Remote3.Ui;
using MELTELIO.SCADA.Util;
using MELTELIO.SCADA.View;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class MgmtTriggerLoggerApp : Notify
    {
        private TriggerLoggerApp? triggerLoggerApp;

        public MgmtTriggerLoggerApp()
        {
            CmdRunTriggerLoggerApp = new RelayCommand((object param) => { RunTriggerLoggerApp(param); },
                (object param) => { return TriggerLoggerApp != null; });
        }

        public List<TriggerLoggerApp> TriggerLoggerApps { get; set; } = null!;

        public TriggerLoggerApp TriggerLoggerApp
        {
            get { return triggerLoggerApp!; }
            set
            {
                triggerLoggerApp = value;
                OnPropertyChanged("TriggerLoggerApp");
            }
        }

        public RelayCommand CmdRunTriggerLoggerApp { get; }

        void RunTriggerLoggerApp(object param)
        {
            dataApp objDataApp = (System.Windows.Application.Current as applicationRemote)!.DataApp;
            DeviceEvent objDeviceEvent = (param as DeviceEvent)!;

            try
            {
                plant? objPlant = (System.Windows.Application.Current.MainWindow as WindowMainApp)!.TreeViewLocs.SelectedItem as plant;

                if (objPlant != null)
                {
                    // The farm id sits three parent levels above the plant in the tree.
                    int iIdFarm = objPlant.Parent!.Parent!.Parent!.iId;

                    // For farm 3, plant 12 and serial S1, the arguments read "-CallFromSCADA 3 12
                    // S1", then the event time as year, month, day, hour, minute and second
                    // separated by spaces. The event must be TimeBased; any failure, including a
                    // missing parent, goes to the error dialog.
                    Process.Start(
                        TriggerLoggerApp.Executable,
                        string.Format("-CallFromSCADA {0} {1} {2} {3:yyyy MM dd HH mm ss}", iIdFarm, objPlant.iId, objPlant.PlantCfg.SerialNumber,
                        ((TimeBased)objDeviceEvent.Event!).DateTime!.Value));
                }
            }
            catch (Exception ex)
            {
                objDataApp.Dialog.Show(objDataApp.GetTransl("Error"), ex.Message);
            }
        }
    }
}
