/*
 * Represents one wind turbine plant in the remote client. The constructor registers the plant id
 * with its type's and group's bus communication lists and sizes its power and rotor-speed ranges,
 * widening the group's ranges when this plant exceeds them. Selecting the plant starts a looping
 * measurement read and a parameter read, both gated by a predicate that rechecks online state and
 * selection. Each measurement replaces Measurement, whose setter raises change notifications for
 * the derived display properties that read signals from it. Parameter editing works on a clone
 * shown in a dialog, writes it through a PLANTCTR action and then reads the parameters back.
 */
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Client.Remote3.Ui;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.RemoteCom.Service;
using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using Application = System.Windows.Application;
using Measurement = MELTELIO.SCADA.Client.Remote3.ViewModel.Measurement;
using OperatingSystem = MELTELIO.SCADA.RemoteCom.Dto.OperatingSystem;
using RangeCfg = MELTELIO.SCADA.Client.Remote3.Data.RangeCfg;
using TimeBased = MELTELIO.SCADA.RemoteCom.Dto.TimeBased;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class PlWec : plant
    {
        /// <summary>
        /// Created once in the constructor, so every measurement loop started from IsSelected
        /// passes this same instance to ReadLoopingAsync.
        /// </summary>
        private readonly LockRead lockReadMeasurement;
        private LockRead lockReadOpStatePics;

        /// <summary>
        /// The plant id is cast to byte wherever it is registered or sent, so it is meant to fit in
        /// 0 to 255.
        /// </summary>
        public PlWec(plType plType, int id, CfgPlant plantCfg)
            : base(plType, id, plantCfg)
        {
            ((plTypeWec)plType).BusComDatNrTemps.PlantIds.Add((byte)id);
            ((plType.Parent as plGroupWec).ComCmdParamWecs.Com as BusComDatNr).PlantIds.Add((byte)id);
            // Adds one value slot per temperature of the plant type, so each temp's TempPlants
            // list gains an entry for this plant.
            foreach (temp item in ((plTypeWec)plType).Temps)
            {
                item.TempPlants.Add(new value());
            }
            // The plant's config code is the key for the cfgScada lookups below: consumers of
            // power and the rotor-speed maximum.
            var code = plantCfg.Code;
            // Nominal power less 1.5 percent, truncated to int; e.g. 2000 gives 2000 - 30 = 1970.
            // PowerActiveRelative divides by this value.
            PowerActiveMax = (int)(plantCfg.PowerActiveNominal - plantCfg.PowerActiveNominal * 0.015);
            // Adds 5 percent headroom to the chart range; with 1970 the maximum passed is 1970 +
            // 98.5 = 2068.5.
            SetRangeCfgs(PowerActiveMax + PowerActiveMax * 0.05, cfgScada.CanConsumePower.Contains(code));
            // If the code has no entry, maximum keeps its default value, so the range and its step
            // come from that default.
            cfgScada.WecSpeedRotorRotationMax.TryGetValue(code, out var maximum);
            RangeCfgRotSp = new RangeCfg
            {
                Minimum = 0,
                Maximum = maximum,
                Step = maximum / 10
            };
            lockReadMeasurement = new LockRead();
            SamplesChart = new ObservCollRange<TimeBased>();
            lockReadOpStatePics = new LockRead();
            CmdParamWecEditGet = new RelayCommand(param => ParamWecEditGet(), param => ParamWec != null);
            CmdParamWecEditExe = new RelayCommand(param => ParamWecEditExe());
            // Group ranges only ever grow: a plant with a larger power maximum raises the group's
            // active maximum and sets reactive power to a symmetric band of half that value.
            if (RangeCfgPowerAct.Maximum > (plType.Parent as plGroupWec).RangeCfgPowerAct.Maximum)
            {
                (plType.Parent as plGroupWec).RangeCfgPowerAct.Maximum = RangeCfgPowerAct.Maximum;
                (plType.Parent as plGroupWec).RangeCfgRePw.Maximum = RangeCfgPowerAct.Maximum / 2;
                (plType.Parent as plGroupWec).RangeCfgRePw.Minimum = -RangeCfgPowerAct.Maximum / 2;
            }
            if (RangeCfgRotSp.Maximum > (plType.Parent as plGroupWec).RangeCfgRotSp.Maximum)
            {
                (plType.Parent as plGroupWec).RangeCfgRotSp.Maximum = RangeCfgRotSp.Maximum;
            }
        }
        #region Properties
        public override bool IsSelected
        {
            get { return isSelected; }
            // base.IsSelected runs first, then the local field is set, so the lambdas below see
            // the new selection.
            set
            {
                base.IsSelected = value;
                isSelected = value;
                OnPropertyChanged("IsSelected");
                dataApp dataApp = (Application.Current as applicationRemote).DataApp;
                // The predicates read the isSelected field at call time, so deselecting or going
                // offline makes them return false without stopping anything explicitly.
                ReadMeasurementAsync(() => dataApp.IsSelectedOnline && isSelected);
                ReadParameterWecAsync(() => dataApp.IsSelectedOnline && isSelected);
                MgmtForecastProvider mgmtForecastProvider = dataApp.MgmtForecastProvider;
                // Forecast selection follows the plant only when the forecast panel is visible and
                // the provider asks for the selected turbine.
                if (isSelected && !(Application.Current.MainWindow as WindowMainApp).Forecast.IsHidden && mgmtForecastProvider != null && mgmtForecastProvider.Forecast.IsSetSelectedWec)
                {
                    // The site id is the id three parents up; the plant is selected in the
                    // forecast only if that site lists it as a device, otherwise only the location
                    // changes.
                    uint idSeb = (uint)Parent.Parent.Parent.iId;
                    if (mgmtForecastProvider.Forecast.Locations.TryGetValue(idSeb, out Site site))
                    {
                        mgmtForecastProvider.Forecast.IdLocationSel = idSeb;
                        byte idPlant = (byte)iId;
                        if (site.Devices.ContainsKey(idPlant))
                        {
                            mgmtForecastProvider.Forecast.IdPlantSel = idPlant;
                        }
                    }
                }
            }
        }
        public RangeCfg RangeCfgRotSp { get; protected set; }
        public bool IsAccessSetParameterPower
        {
            // Lower UserLevel values rank above Customer1 here, so such users pass without the
            // location flag; a PLANTCTR process is required and the PICS control type always blocks.
            get { return (Location.IsSetParameterPower || Location.UserLevel < UserLevel.Customer1) && SessionCtrl.IdsProcess.ContainsKey("PLANTCTR") && ControlType != ControlType.PICS; }
        }


        public ParameterWec ParamWec
        {
            get { return paramWec; }
            set
            {
                paramWec = value;
                OnPropertyChanged("ParamWec");
            }
        }
        private ParameterWec paramWec;
        /// <summary>
        /// Editable wrapper built from a clone of ParamWec in ParamWecEditGet; ParamWecEditExe
        /// sends its ParameterWec.
        /// </summary>
        private paramWec ParamWecEdit { get; set; }
        public RelayCommand CmdParamWecEditGet { get; }
        public RelayCommand CmdParamWecEditExe { get; }
        #endregion //Properties

        #region Communication
        public async void ReadMeasurementAsync(Func<bool> isRequested)
        {
            // Local to one call, so each loop keeps its own throttle and a new selection reads
            // temperatures again at once.
            DateTime? temperatureRead = null;
            await SessionCtrl.RunActionAsync(() => Reader.ReadLoopingAsync(async () =>
            {
                MELTELIO.SCADA.RemoteCom.Dto.Measurement measurement = await SessionCtrl.LegacyAcquireMeasurementsRtWecAsync((byte)iId);
                // When the measurement lacks the detailed state and the control type is PICS,
                // the state is fetched from PICS and added as a Good signal stamped with the
                // measurement's own time, so OpState can still show it.
                if (!measurement.Signals.Any(item => item.Name == "WTUR1/Tur1/TurStDtl") && ControlType == ControlType.PICS && IsAccessOpState)
                {
                    double signalValue = await SessionCtrl.AcquirePicsOpState((byte)iId);
                    measurement.Signals.Add(new Signal
                    {
                        Name = "WTUR1/Tur1/TurStDtl",
                        Value = signalValue,
                        DateTime = measurement.DateTime,
                        Quality = new Quality
                        {
                            DetailedQuality = DetailedQuality.Good,
                            Validity = Validity.Good
                        }
                    });
                }
                // Setting Measurement before AddSample refreshes all derived display properties
                // through its setter.
                Measurement = new Measurement(measurement);
                AddSample(measurement, SamplesChart);
                // Nacelle temperatures are read on the first pass and then at most once per
                // minute.
                if (!temperatureRead.HasValue || DateTime.Now - temperatureRead > new TimeSpan(0, 1, 0))
                {
                    // For the WecHsSpot and WecHsGT4 control types temperatureRead stays null, so
                    // this check runs every pass but never reads.
                    if (ControlType != ControlType.WecHsSpot && ControlType != ControlType.WecHsGT4)
                    {
                        TemperatureNacelle = await SessionCtrl.AcquireTemperaturesNacelleAsync((byte)iId, (ControlType)Parent.iId);
                        temperatureRead = DateTime.Now;
                    }
                }
            }, isRequested, 250, lockReadMeasurement), true, "", new string[] { (Application.Current as applicationRemote).DataApp.GetTransl("Reading measurement") });
        }
        public async void ReadParameterWecAsync(Func<bool> isRequested)
        {
            // Checked once, unlike the measurement loop: this reads the parameters a single time
            // per call.
            if (isRequested())
            {
                await SessionCtrl.RunActionAsync(async () =>
                {
                    ParamWec = await SessionCtrl.LegacyAcquireParametersWecAsync((byte)iId);
                }, true, "", null);
            }
        }

        public Measurement Measurement
        {
            get { return measurement; }
            // Every property that derives from Measurement must be named here, or the view will
            // not refresh it.
            set
            {
                measurement = value;
                OnPropertyChanged("Measurement");
                OnPropertyChanged("SpeedRotRotor");
                OnPropertyChanged("VaneWind");
                OnPropertyChanged("VaneWindRelative");
                OnPropertyChanged("RotationsNacelle");
                OnPropertyChanged("TimeSpanOperating");
                OnPropertyChanged("PowerActiveRelative");
                OnPropertyChanged("OpState");
                OnPropertyChanged("OpModeActiveSound");
            }
        }
        private Measurement measurement;
        public double SpeedRotRotor
        {
            get
            {
                // Returns 0.0 when the signal is missing, whereas the other derived properties
                // return null.
                if (Measurement == null || !Measurement.Signals.TryGetValue("WGEN1/Gn1.RotSpd", out var valueWGEN1Gn1RotSpd)) return 0.0;
                return (double)valueWGEN1Gn1RotSpd.Value;
            }
        }
        public double? VaneWind
        {
            get
            {
                if (Measurement != null && Measurement.Signals.TryGetValue("WYAW1/Yw1.NacPosNorthCrd", out var valueWYAW1Yw1NacPosNorthCrd) && Measurement.Signals.TryGetValue("WMET1/Met1.WdDirAbs", out var valueWMET1Met1WdDirAbs))
                {
                    // Wind direction relative to the nacelle heading, wrapped to plus or minus 180,
                    // e.g. 10 - 350 gives 20, shown as Right.
                    double difference = (double)valueWMET1Met1WdDirAbs.Value - (double)valueWYAW1Yw1NacPosNorthCrd.Value;
                    // C# remainder keeps the sign of the dividend, so adding 540 before the second
                    // modulo keeps the result positive before subtracting 180.
                    return ((difference % 360.0) + 540.0) % 360.0 - 180.0;
                }
                return null;
            }
        }
        public string VaneWindRelative
        {
            get
            {
                if (VaneWind.HasValue)
                {
                    dataApp dataApp = (Application.Current as applicationRemote).DataApp;
                    // Zero counts as Right.
                    return VaneWind < 0.0 ? dataApp.GetTransl("Left") : dataApp.GetTransl("Right");
                }
                return null;
            }
        }
        public string RotationsNacelle
        {
            get
            {
                if (Measurement == null || !Measurement.Signals.TryGetValue("RotNac", out var valueRotNac)) return null;
                // Formats with two decimals and adds L for negative values, R otherwise; e.g. -3.5
                // gives "-3.50 L".
                return ((double)valueRotNac.Value).ToString("N2") + " " + (((double)valueRotNac.Value) < 0.0 ? "L" : "R");
            }
        }
        public string TimeSpanOperating
        {
            get
            {
                if (Measurement == null || !Measurement.Signals.TryGetValue("WTUR1/OpTm", out var valueWTUR1OpTm))
                {
                    return null;
                }
                return ((double)valueWTUR1OpTm.Value).BuildTextTimeSpan();
            }
        }
        public double? PowerActiveRelative
        {
            get
            {
                // Null when PowerActiveMax is 0, which avoids dividing by zero.
                if (Measurement == null || !Measurement.Signals.TryGetValue("WGRI1/Gri1.WMeas", out var valueWGRI1GriWMeas) || PowerActiveMax == 0) return null;
                // Percentage of PowerActiveMax; e.g. 985 with a maximum of 1970 gives 50.
                return 100d / PowerActiveMax * (double)valueWGRI1GriWMeas.Value;
            }
        }

        public string OpState
        {
            get
            {
                // Stays null when neither state signal is present; the separator is added only
                // when both are.
                string value = null;
                if (Measurement != null)
                {
                    dataApp dataApp = (Application.Current as applicationRemote).DataApp;
                    if (Measurement.Signals.TryGetValue("WTUR1/Tur1/TurSt", out var valueTurSt))
                    {
                        value += dataApp.BuildValueText("WTUR1/Tur1/TurSt", (int)((double)valueTurSt.Value), true);
                    }
                    if (Measurement.Signals.TryGetValue("WTUR1/Tur1/TurStDtl", out var valueTurStDtl))
                    {
                        if (value != null)
                        {
                            value += " / ";
                        }
                        value += dataApp.BuildValueText("WTUR1/Tur1/TurStDtl", (int)((double)valueTurStDtl.Value), true);
                    }
                }
                return value;
            }
        }
        public string OpModeActiveSound
        {
            get
            {
                // The raw value is shown as is, without translation through BuildValueText.
                if (Measurement == null || !Measurement.Signals.TryGetValue("WAVL1/Sel1/OpMod", out var valueWAVL1Sel1OpMod)) return null;
                return valueWAVL1Sel1OpMod.Value.ToString();
            }
        }

        /// <summary>
        /// Filled by AddSample on each pass of the measurement loop.
        /// </summary>
        public ObservCollRange<TimeBased> SamplesChart { get; private set; }

        public double? TemperatureNacelle
        {
            get { return temperatureNacelle; }
            set
            {
                temperatureNacelle = value;
                OnPropertyChanged("TemperatureNacelle");
            }
        }
        private double? temperatureNacelle;

        public bool IsAccessOpState
        {
            // PICS state is fetched only from DOS servers with protocol version 1.66 or later;
            // ReadMeasurementAsync checks this.
            get { return SessionCtrl.Server.OperatingSystem == OperatingSystem.Dos && Location.VersionProtocol >= new Version(1, 66); }
        }
        #endregion //Communication
        /// <summary>
        /// Reachable only through CmdParamWecEditGet, whose CanExecute requires ParamWec to be set,
        /// so the clone source is not null.
        /// </summary>
        private void ParamWecEditGet()
        {
            dataApp dataApp = (Application.Current as applicationRemote).DataApp;
            // Edits a clone so the shown ParamWec stays unchanged until the turbine is read back;
            // the second argument is true for levels below Customer1 (service and above).
            ParamWecEdit = new paramWec(paramWec.Clone() as ParameterWec, Location.UserLevel < UserLevel.Customer1);
            dataApp.Dialog.Show(dataApp.GetTransl("Edit"), CmdParamWecEditExe, ParamWecEdit);
        }
        /// <summary>
        /// Runs only if the plant's great-grandparent is a LocationScada that allows execution;
        /// otherwise nothing is sent.
        /// </summary>
        private async void ParamWecEditExe()
        {
            if (Parent.Parent.Parent is LocationScada location && location.GetCanExecute(true))
            {
                await SessionCtrl.RunActionAsync(() => location.ExecuteAction(() => SessionCtrl.LegacyUpdateParametersWecAsync((byte)iId, ParamWecEdit.ParameterWec), "PLANTCTR", PlantCtrCmd.PWecSetting, new List<byte> { (byte)iId }), true, "", null);
                // The parameters are read back after the write has been awaited, so ParamWec
                // reflects what the turbine holds rather than the edited copy.
                await SessionCtrl.RunActionAsync(async () =>
                {
                    ParamWec = await SessionCtrl.LegacyAcquireParametersWecAsync((byte)iId);
                }, true, "", null);
            }
        }
    }
}
