/*
 * Tracks one FCU plant while it is selected in online mode. Each pass of a read loop fetches four
 * records by plant id: an extended measurement, an older-format measurement, controller data and
 * an interface record. The controller and hardware data are wrapped in view-model types. Clones of
 * the first three records go into three separate sample histories, and the histories are emptied
 * each time reading restarts.
 */
using System;
using System.Windows;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.Util;
using static MELTELIO.SCADA.Util.Reader;
using MELTELIO.SCADA.Client.Remote3.ViewModel;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class PlFcuE2 : plant
    {
        readonly LockRead lockReadUpdate;

        public override bool IsSelected
        {
            get { return isSelected; }
            set
            {
                base.IsSelected = value;
                isSelected = value;
                OnPropertyChanged("IsSelected");

                ReadOnline(() => (Application.Current as applicationRemote).DataApp.IsSelectedOnline && isSelected);
            }
        }

        public MeasurementFcuE2Ext MeasurementsFcuE2Ext { get; private set; }

        public MeasurementFcuE2 MeasurementFcuE2 { get; private set; }

        public ViewModel.ControllerFcuE2 ControllerFcuE2 { get; private set; }

        public ViewModel.HardwareFcuE2 HardwareFcuE2 { get; private set; }

        public WecDataFcuE2 WecDataFcuE2 { get; private set; }

        /// <summary>
        /// SamplesMeas1 holds the extended measurements, SamplesMeas2 the older-format measurements
        /// and SamplesCtrl the raw controller DTOs.
        /// </summary>
        public ObservCollRange<TimeBased> SamplesMeas1 { get; set; }
        public ObservCollRange<TimeBased> SamplesMeas2 { get; set; }
        public ObservCollRange<TimeBased> SamplesCtrl { get; set; }

        public PlFcuE2(plType plType, int id, CfgPlant plantCfg, int powerActiveMax) : base(plType, id, plantCfg)
        {
            SetRangeCfgs(powerActiveMax, true, 1);

            SamplesCtrl = new ObservCollRange<TimeBased>();
            SamplesMeas1 = new ObservCollRange<TimeBased>();
            SamplesMeas2 = new ObservCollRange<TimeBased>();
            lockReadUpdate = new LockRead();
        }

        public async void ReadOnline(Func<bool> isRequested)
        {
            // The histories are cleared on every call, so each change of selection starts a fresh
            // series before the loop begins.
            SamplesMeas1.Clear();
            SamplesMeas2.Clear();
            SamplesCtrl.Clear();

            await SessionCtrl.RunActionAsync(() =>
                ReadLoopingAsync(async () =>
                {
                    MeasurementsFcuE2Ext = await SessionCtrl.AcquireMeasurementFcuE2ExtRtAsync((byte)iId);
                    OnPropertyChanged("MeasurementsFcuE2Ext");
                    // This clone is cast to TimeBased, which the sample collection requires.
                    AddSample((TimeBased)MeasurementsFcuE2Ext.Clone(), SamplesMeas1);

                    MeasurementFcuE2 = await SessionCtrl.AcquireMeasurementFcuE2RtOldAsync((byte)iId);
                    OnPropertyChanged("MeasurementFcuE2");
                    AddSample((TimeBased)MeasurementFcuE2.Clone(), SamplesMeas2);

                    RemoteCom.Dto.ControllerFcuE2 controllerFcuE2 = await SessionCtrl.AcquireControllerFcuE2RtAsync((byte)iId);
                    ControllerFcuE2 = new ViewModel.ControllerFcuE2(controllerFcuE2);
                    OnPropertyChanged("ControllerFcuE2");
                    // The sample is taken from the DTO, not from the view-model wrapper built from
                    // it.
                    AddSample((TimeBased)controllerFcuE2.Clone(), SamplesCtrl);

                    // A single request supplies both the hardware data and the WEC data below.
                    Iface4FcuE2 iface4FcuE2 = await SessionCtrl.AcquirIface4FcuE2RtAsync((byte)iId);
                    HardwareFcuE2 = new ViewModel.HardwareFcuE2(iface4FcuE2.HardwareFcuE2);
                    OnPropertyChanged("HardwareFcuE2");

                    WecDataFcuE2 = iface4FcuE2.WecDataFcuE2;
                    OnPropertyChanged("WecDataFcuE2");
                }, isRequested, 250, lockReadUpdate)
                );
        }
    }
}
