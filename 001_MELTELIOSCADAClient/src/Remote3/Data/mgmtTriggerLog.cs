using System;
using System.Collections.Generic;
using System.Windows;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
	/// <summary>
	/// Holds the samples of one trigger log event together with the chart axis range and
	/// recalculates the scaled channel values.
	/// </summary>
	public class mgmtTriggerLog : Notify
	{
		public mgmtTriggerLog()
		{
			CmdCalcValueChannel = new RelayCommand(param => CmdCalcValue(param));
			// One signed flag per channel index; channel numbers passed to CmdCalcValue must stay
			// below 98.
			IndicatorsIsSigned = new bool[98];
			TriggerLogSamples = new ObservCollRange<triggerLogSample>();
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

		public TrigLogEvt TrigLogEvt { get; set; }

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
			channelMgmt chnMgmt = (Application.Current as applicationRemote).DataApp.ChannelMgmt;
			ushort wUI = TrigLogEvt.ChannelKeys[byChn];
			bool hasValue = IndicatorsIsSigned[byChn];

			// Without a channel configuration the raw value is kept: scale 1 and offset 0.
			double dScale = 1;
			double dOff = 0;

			if (chnMgmt != null && chnMgmt.ChannelCfgs.ContainsKey(wUI))
			{
				dScale = chnMgmt.ChannelCfgs[wUI].Scale;
				dOff = chnMgmt.ChannelCfgs[wUI].Offset;
			}

			foreach (triggerLogSample item in TriggerLogSamples)
			{
				item.ValuesChannelCalc[byChn].Value = (Application.Current as applicationRemote).DataApp.CalcChannelVal(item.Sample.ChannelVals[byChn], hasValue, dScale, dOff);
			}

			// Clearing and re-adding every row makes the chart pick up the values that were
			// changed in place.
			List<triggerLogSample> rows = new List<triggerLogSample>(TriggerLogSamples);
			TriggerLogSamples.Clear();
			TriggerLogSamples.AddRange(rows);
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
