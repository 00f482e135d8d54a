/*
 * Polls a plant device's real-time measurements while it is selected and exposes them for binding.
 * Setting IsSelected updates the base flag and the local flag, then calls ReadOnline with a
 * predicate built from the app-wide online-selection flag and this device's selection. ReadOnline
 * clears both sample buffers. Inside SessionCtrl.RunActionAsync it hands Reader.ReadLoopingAsync a
 * read step, that predicate, the value 250 and a per-device lock. Each step fetches one
 * measurement, wraps it in a new Measurement and appends it to SamplesChart through AddSample.
 */
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.Util;
using System;
using System.Collections.Generic;
using System.Windows;
using Measurement = MELTELIO.SCADA.Client.Remote3.ViewModel.Measurement;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class DeviceFcuE3 : plant
    {
        #region Construct
        #region Fields
        /// <summary>
        /// Created once per device and passed to every ReadLoopingAsync call this instance starts,
        /// so repeated selections share the same lock object.
        /// </summary>
        private readonly LockRead lockReadReadMeasurements;
        private Measurement measurement;
        #endregion Fields
        public DeviceFcuE3(plType plType, int id, CfgPlant plantCfg) : base(plType, id, plantCfg)
        {
            this.lockReadReadMeasurements = new LockRead();

            this.SamplesChart = new ObservCollRange<TimeBased>();
        }
        #endregion Construct
        #region Properties
        #region Virtual
        public override bool IsSelected
        {
            get { return isSelected; }

            set
            {
                base.IsSelected = value;
                isSelected = value;
                OnPropertyChanged(nameof(IsSelected));

                // A lambda is passed rather than a computed bool, so each call reads the current
                // flags. Deselecting this device or clearing the online selection makes it return
                // false.
                ReadOnline(() => (Application.Current as applicationRemote).DataApp.IsSelectedOnline && this.isSelected);
            }
        }
        #endregion Virtual

        /// <summary>
        /// Chart buffer filled by AddSample on each read step. It is cleared at the start of every
        /// ReadOnline call.
        /// </summary>
        public ObservCollRange<TimeBased> SamplesChart { get; set; }

        public Measurement Measurement
        {
            get
            { return measurement; }
            set
            {
                measurement = value;
                OnPropertyChanged(nameof(Measurement));
            }
        }
        #endregion Properties
        #region Func
        public async void ReadOnline(Func<bool> isRequested)
        {
            // Reset, otherwise chart will be incorporrect when tab leave and re enter
            this.Samples.Clear();
            this.SamplesChart.Clear();

            await this.SessionCtrl.RunActionAsync(() =>
            {
                return Reader.ReadLoopingAsync(async () =>
                {
                    // The cast keeps only the low 8 bits of iId, so an id of 260 would be sent as
                    // 4.
                    var meas = await this.SessionCtrl.AcquireMeasurementsFcuE3RtAsync((byte)this.iId);

                    // A new Measurement is assigned on every pass so that the setter raises a
                    // change notification each time. The list selects the entries handed to its
                    // constructor.
                    this.Measurement = new Measurement(meas, new List<string>
                    {
                        "WFARM1/ExPreProc1/ActSptVArCtlMod", // E4_DELN
                        "WAPC1/WCtl1/WCtlTypSel",            // W-mode
                        "WAPC1/WCtl1/WLimMaxActInfo",        // W-limit
                        "WRPC1/VArCtl1/VArCtlTypSel",        // Q-mode
                        "WRPC1/VArCtl1/VArLimMinInfo",       // Q-limit min
                        "WRPC1/VArCtl1/VArLimMaxInfo",       // Q-limit max
                    });

                    // Add sample to charts
                    AddSample(meas, this.SamplesChart);
                },
                isRequested, 250, this.lockReadReadMeasurements);
            }, true);
        }
        #endregion Func
    }
}
