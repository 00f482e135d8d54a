using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
	/// <summary>
	/// Holds the samples of one trigger log event together with the chart axis range and
	/// recalculates the scaled channel values. Reads the events of a plant that have a trigger
	/// log and, for the one selected, its description and samples.
	/// </summary>
	public class mgmtTriggerLog : Notify
	{
		public mgmtTriggerLog()
		{
			CmdCalcValueChannel = new RelayCommand(param => CmdCalcValue(param));
			// One signed flag per channel index; channel numbers passed to CmdCalcValue must stay
			// below 98.
			IndicatorsIsSigned = new bool[TrigLogEventInfo.CNT_MAX_CHANNELS_TRIGGER_LOG];
			TriggerLogSamples = new ObservCollRange<triggerLogSample>();
			TrigLogEvt = new TrigLogEvt();
			DeviceEventsTrigLog = new ObservCollRange<DeviceEvent>();
		}

		string sFilePathExport { get; set; }
		public string FilePathExport
		{
			get { return sFilePathExport; }
			set { sFilePathExport = value; OnPropertyChanged("FilePathExport"); }
		}

		string sTxtPlant { get; set; }
		public string TxtPlant
		{
			get { return sTxtPlant; }
			set { sTxtPlant = value; OnPropertyChanged("TxtPlant"); }
		}

		string sTxtDateTime { get; set; }
		public string TxtDateTime
		{
			get { return sTxtDateTime; }
			set { sTxtDateTime = value; OnPropertyChanged("TxtDateTime"); }
		}

		ushort? wEvtMain { get; set; }
		public ushort? EvtMain
		{
			get { return wEvtMain; }
			set { wEvtMain = value; OnPropertyChanged("EvtMain"); }
		}

		ushort? wEvtAdd { get; set; }
		public ushort? EvtAdd
		{
			get { return wEvtAdd; }
			set { wEvtAdd = value; OnPropertyChanged("EvtAdd"); }
		}

		TrigLogEvt trigLogEvt { get; set; }
		/// <summary>
		/// Description of the shown trigger log event (channels, sample rate); no channels until one is read.
		/// </summary>
		public TrigLogEvt TrigLogEvt
		{
			get { return trigLogEvt; }
			set { trigLogEvt = value; OnPropertyChanged("TrigLogEvt"); }
		}

		/// <summary>
		/// Plant whose trigger log events are shown.
		/// </summary>
		plant Plant { get; set; }

		/// <summary>
		/// Events of the plant that have a trigger log, as last read by <see cref="ReadDeviceEventsTrigLogAsync"/>.
		/// </summary>
		public ObservCollRange<DeviceEvent> DeviceEventsTrigLog { get; private set; }

		DeviceEvent deviceEventTrigLogSel { get; set; }
		/// <summary>
		/// Selected trigger log event; selecting one reads its trigger log.
		/// </summary>
		public DeviceEvent DeviceEventTrigLogSel
		{
			get { return deviceEventTrigLogSel; }
			set
			{
				deviceEventTrigLogSel = value; OnPropertyChanged("DeviceEventTrigLogSel");
				if (value != null) { _ = ReadTriggerLogAsync(value); }
			}
		}

		double progressTriggerLog { get; set; }
		public double ProgressTriggerLog
		{
			get { return progressTriggerLog; }
			set { progressTriggerLog = value; OnPropertyChanged("ProgressTriggerLog"); }
		}

		public RelayCommand CmdCalcValueChannel { get; private set; }

		public bool[] IndicatorsIsSigned { get; private set; }

		public ObservCollRange<triggerLogSample> TriggerLogSamples { get; private set; }

		double axisXMin { get; set; }
		public double AxisXMin
		{
			get { return axisXMin; }
			set { axisXMin = value; OnPropertyChanged("AxisXMin"); }
		}

		double axisXMax { get; set; }
		public double AxisXMax
		{
			get { return axisXMax; }
			set { axisXMax = value; OnPropertyChanged("AxisXMax"); }
		}

		double axisXMajorStep { get; set; }
		public double AxisXMajorStep
		{
			get { return axisXMajorStep; }
			set { axisXMajorStep = value; OnPropertyChanged("AxisXMajorStep"); }
		}

		void CmdCalcValue(object param)
		{
			// The command parameter must be a boxed byte; any other type makes the cast throw.
			byte byChn = (byte)param;
			Func<SampleChannel, double> calcValueChannel = GetCalcValueChannel(byChn);

			foreach (triggerLogSample item in TriggerLogSamples)
			{
				item.ValuesChannelCalc[byChn].Value = calcValueChannel(item.Sample);
			}

			// Clearing and re-adding every row makes the chart pick up the values that were
			// changed in place.
			List<triggerLogSample> rows = new List<triggerLogSample>(TriggerLogSamples);
			TriggerLogSamples.Clear();
			TriggerLogSamples.AddRange(rows);
			TriggerLogSamples.OnCollectionChangedExpl();
		}

		/// <summary>
		/// Value of a channel of a sample, scaled by its channel configuration and signed as chosen;
		/// the channel's settings are looked up once, for all samples.
		/// </summary>
		Func<SampleChannel, double> GetCalcValueChannel(byte byChn)
		{
			dataApp dataApp = (Application.Current as applicationRemote).DataApp;
			channelMgmt chnMgmt = dataApp.ChannelMgmt;
			ushort wChannelKey = TrigLogEvt.ChannelKeys[byChn];
			bool isSigned = IndicatorsIsSigned[byChn];

			// Without a channel configuration the raw value is kept: scale 1 and offset 0.
			double dScale = 1;
			double dOff = 0;

			if (chnMgmt != null && chnMgmt.ChannelCfgs.ContainsKey(wChannelKey))
			{
				dScale = chnMgmt.ChannelCfgs[wChannelKey].Scale;
				dOff = chnMgmt.ChannelCfgs[wChannelKey].Offset;
			}

			return sample => dataApp.CalcChannelVal(sample.ChannelVals[byChn], isSigned, dScale, dOff);
		}

		/// <summary>
		/// Reads the events of the plant and keeps those that have a trigger log.
		/// </summary>
		public async Task ReadDeviceEventsTrigLogAsync(plant plant)
		{
			Plant = plant;
			TxtPlant = plant.Txt;
			await plant.SessionCtrl.RunActionAsync(async () =>
			{
				var events = await Reader.ReadBlocksAsync(range => plant.SessionCtrl.AcquireEventsAsync(range, (byte)plant.iId));
				DeviceEventsTrigLog.Replace(events.Where(item => item.IsTrigLogEvent == true).Select(plant.ToDeviceEvent));
			});
		}

		/// <summary>
		/// Reads the trigger log of an event of the plant: its description with
		/// <see cref="TrigLogEventInfo"/>, then its samples block by block with <see cref="TrigLogEventDat"/>.
		/// </summary>
		async Task ReadTriggerLogAsync(DeviceEvent deviceEvent)
		{
			TxtDateTime = deviceEvent.Event.DateTime?.ToString();
			EvtMain = deviceEvent.Event.StatusMain;
			EvtAdd = deviceEvent.Event.StatusAdditional;
			TriggerLogSamples.Clear();
			TriggerLogSamples.OnCollectionChangedExpl();

			TrigLogEventInfo trigLogEventInfo = new TrigLogEventInfo();
			trigLogEventInfo.ReqTrigLogEvt.PlantId = (byte)Plant.iId;
			trigLogEventInfo.ReqTrigLogEvt.DateTime = deviceEvent.Event.DateTime;
			trigLogEventInfo.ReqTrigLogEvt.SugEntryCntPerBlock = ushort.MaxValue;
			TrigLogEventDat trigLogEventDat = new TrigLogEventDat() { TrigLogEvt = trigLogEventInfo.TrigLogEvt };
			trigLogEventDat.ReportResult += TrigLogEventDatReportResult;
			trigLogEventDat.ReportProgress += dProgressValue => ProgressTriggerLog = dProgressValue;

			await Plant.SessionCtrl.RunActionAsync(async () =>
			{
				await Plant.SessionCtrl.RequestComAsync(trigLogEventInfo);
				TrigLogEvt = trigLogEventInfo.TrigLogEvt;
				await Plant.SessionCtrl.RequestComAsync(trigLogEventDat);
			});
			UpdateAxisX();
		}

		/// <summary>
		/// Adds the samples of a block with their calculated channel values, announced once per block.
		/// </summary>
		void TrigLogEventDatReportResult(Com sender)
		{
			var calcsValueChannel = new List<Func<SampleChannel, double>>();
			var items = new List<triggerLogSample>();
			foreach (SampleChannel sample in ((TrigLogEventDat)sender).Samples)
			{
				triggerLogSample item = new triggerLogSample(sample, TrigLogEvt.wSampleRate);
				for (byte byChn = 0; byChn < sample.ChannelVals.Count; byChn++)
				{
					if (byChn == calcsValueChannel.Count)
					{
						calcsValueChannel.Add(GetCalcValueChannel(byChn));
					}
					item.ValuesChannelCalc.Add(new valueChannelCalc(calcsValueChannel[byChn](sample)));
				}
				items.Add(item);
			}
			TriggerLogSamples.AddRange(items);
			TriggerLogSamples.OnCollectionChangedExpl();
		}

		public void UpdateAxisX()
		{
			ViewModel.chartCfgTrigLog chartCfgTrigLog = (Application.Current as applicationRemote).DataApp.MgmtCfgTriggerLog.ChartCfgTrigLogSel;

			// With no samples or no chart selected, the previous axis range stays as it is.
			if (TriggerLogSamples.Count > 0 && chartCfgTrigLog != null)
			{
				if (chartCfgTrigLog.IsIdx)
				{
					AxisXMin = TriggerLogSamples[0].Sample.sIdx;
					AxisXMax = TriggerLogSamples[TriggerLogSamples.Count - 1].Sample.sIdx;
					// Aims at about 40 major ticks, e.g. indices 0 to 2000 give a step of 50; a
					// range below 20 rounds the step to 0.
					AxisXMajorStep = Math.Round((AxisXMax - AxisXMin) / 40, 0);
				}
				else
				{
					AxisXMin = TriggerLogSamples[0].Time;
					AxisXMax = TriggerLogSamples[TriggerLogSamples.Count - 1].Time;
					// Time steps keep one decimal, e.g. 0 to 10 s gives 0.3 (0.25 rounded).
					AxisXMajorStep = Math.Round((AxisXMax - AxisXMin) / 40, 1);
				}
			}
		}
	}
}
