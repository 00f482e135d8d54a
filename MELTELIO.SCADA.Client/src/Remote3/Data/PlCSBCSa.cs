/*
 * Keeps a live view of one charging-station plant: while it is selected and the application is in
 * online-selected mode, a read loop repeatedly fetches its measurement record by plant id. Each
 * pass stores the latest record, rebuilds a text operating time when hours and minutes are both
 * present, and appends a clone of the record to a sample history. Selecting the plant starts the
 * loop. The constructor sets matching symmetric ranges for active and reactive power.
 */
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.Util;
using System;
using System.Windows;
using static MELTELIO.SCADA.Util.Reader;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class PlCSBCSa : plant
    {
        /// <summary>
        /// Passed to every read loop this instance starts, together with the interval value 250.
        /// </summary>
        readonly LockRead lockReadMeasurementsCSBCSa;

        public override bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // The base setter runs first, then the local flag is set and the change is
                // announced, before the read loop starts.
                base.IsSelected = value; isSelected = value; OnPropertyChanged("IsSelected");

                dataApp dataApp = (Application.Current as applicationRemote).DataApp;
                // The predicate is a lambda, so each call reads the current selection state rather
                // than the state at this moment; deselecting also calls this method, with a
                // predicate that is then false.
                ReadMeasurementsCSBCSaAsync(() => dataApp.IsSelectedOnline && isSelected);
            }
        }

        public PlCSBCSa(plType parPlType, int id, CfgPlant plantCfg, double powerActiveMax) : base(parPlType, id, plantCfg)
        {
            // Example: powerActiveMax 100 gives a range of -100 to 100, and if lCNT_LINES were 10
            // the step would be 200 / 10 = 20.
            RangeCfgPowerAct.Minimum = -powerActiveMax;
            RangeCfgPowerAct.Maximum = powerActiveMax;
            RangeCfgPowerAct.Step = powerActiveMax * 2 / dataApp.lCNT_LINES;

            RangeCfgRePw.Minimum = RangeCfgPowerAct.Minimum;
            RangeCfgRePw.Maximum = RangeCfgPowerAct.Maximum;
            RangeCfgRePw.Step = RangeCfgPowerAct.Step;

            SamplesMeasurementCSBCSa = new ObservCollRange<TimeBased>();
            lockReadMeasurementsCSBCSa = new LockRead();
        }

        public ObservCollRange<TimeBased> SamplesMeasurementCSBCSa { get; }

        public async void ReadMeasurementsCSBCSaAsync(Func<bool> isRequested)
        {
            await SessionCtrl.RunActionAsync(() =>                                                                
                ReadLoopingAsync(async () =>
                {
                    MeasurementCSBCSa = await SessionCtrl.AcquireMeasurementsCSBCSaAsync((byte)iId);
                    // OperatingTime is rebuilt only when both hours and minutes are non-null;
                    // otherwise it keeps its previous text. Example: 12 h and 30 min give 12*3600
                    // + 30*60 = 45000 seconds.
                    if (MeasurementCSBCSa.OperatingHours != null)
                    {
                        if (MeasurementCSBCSa.OperatingMinutes != null)
                        {
                            OperatingTime = Format.BuildTextTimeSpan((long)MeasurementCSBCSa.OperatingHours * 3600 + (long)MeasurementCSBCSa.OperatingMinutes * 60);
                        }
                    }
                    AddSample((TimeBased)MeasurementCSBCSa.Clone(), SamplesMeasurementCSBCSa);
                    
                }, isRequested, 250, lockReadMeasurementsCSBCSa)
                );
        }

        private MeasurementCSBCSa measurementCSBCSa;

        public MeasurementCSBCSa MeasurementCSBCSa
        {
            get { return measurementCSBCSa; }
            set
            {
                measurementCSBCSa = value;
                OnPropertyChanged("MeasurementCSBCSa");
            }
        }

        private string operatingTime;

        public string OperatingTime
        {
            get { return operatingTime; }
            set
            {
                operatingTime = value;
                OnPropertyChanged("OperatingTime");
            }
        }
    }
}
