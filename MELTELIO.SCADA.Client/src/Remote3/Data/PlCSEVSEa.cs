/*
 * Polls three measurement records for one EV charging plant while it is selected and online mode
 * is on, and publishes each one as a bindable property. Only the first record is wrapped in a
 * view-model type.
 */
using System;
using System.Windows;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.Util;
using static MELTELIO.SCADA.Util.Reader;
using Measurement1CSEVSEa = MELTELIO.SCADA.Client.Remote3.ViewModel.Measurement1CSEVSEa;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class PlCSEVSEa: plant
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

                // The lambda re-reads DataApp and the flag each time it is invoked.
                ReadOnline(() => (Application.Current as applicationRemote).DataApp.IsSelectedOnline && isSelected);
            }
        }

        /// <summary>
        /// The alias above makes this the ViewModel type, not the DTO of the same name.
        /// </summary>
        public Measurement1CSEVSEa Measurement1CSEVSEa { get; private set; }

        public Measurement2CSEVSEa Measurement2CSEVSEa { get; private set; }

        public Measurement3CSEVSEa Measurement3CSEVSEa { get; private set; }

        public PlCSEVSEa(plType plType, int id, CfgPlant plantCfg) : base(plType, id, plantCfg)
        {
            lockReadUpdate = new LockRead();
        }

        public async void ReadOnline(Func<bool> isRequested)
        {
        await SessionCtrl.RunActionAsync(() =>
                ReadLoopingAsync(async () =>
                {
                    // The three requests are awaited one after another, so a listener may see
                    // record 1 updated while records 2 and 3 still hold the previous pass's
                    // values. The setters are private and do not raise notifications, so each
                    // assignment is followed by an explicit OnPropertyChanged.
                    RemoteCom.Dto.Measurement1CSEVSEa msmt1 = await SessionCtrl.AcquireMeasurement1CSEVSEaAsync((byte)iId);

                    Measurement1CSEVSEa = new Measurement1CSEVSEa(msmt1);
                    OnPropertyChanged("Measurement1CSEVSEa");

                    Measurement2CSEVSEa = await SessionCtrl.AcquireMeasurement2CSEVSEaAsync((byte)iId);
                    OnPropertyChanged("Measurement2CSEVSEa");

                    Measurement3CSEVSEa = await SessionCtrl.AcquireMeasurement3CSEVSEaAsync((byte)iId);
                    OnPropertyChanged("Measurement3CSEVSEa");
                }, isRequested, 250, lockReadUpdate)
                );
        }

    }
}
