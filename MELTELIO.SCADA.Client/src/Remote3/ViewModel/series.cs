/*
 * Binding wrapper around a data series that writes every change straight through to the wrapped
 * object. Its own PropertyChanged handler marks the trigger log configuration as changed. As a
 * result, every notice it raises, including those for the derived ColorBackground and
 * BrushForeground, marks the configuration as changed.
 */
using MELTELIO.SCADA.Util;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class series : Notify
	{
		#region constructors

		public series(Data.series objSeries)
		{
			this.objSeries = objSeries;
			PropertyChanged += new PropertyChangedEventHandler(SeriesPropertyChanged);
		}
		#endregion

		#region properties

		public Data.series objSeries { get; private set; }

		private void SeriesPropertyChanged(object sender, PropertyChangedEventArgs propChgdEvtArgs)
		{
			((applicationRemote)Application.Current).DataApp.MgmtCfgTriggerLog.IsChanged = true;
		}

		public bool IsShown
		{
			get { return objSeries.oIsShown; }
			// Both derived properties depend on IsShown, so they are notified together with it.
			set { objSeries.oIsShown = value; OnPropertyChanged("IsShown"); OnPropertyChanged("ColorBackground"); OnPropertyChanged("BrushForeground"); }
		}

		public byte IdxVerticalAxis
		{
			get { return objSeries.bIdxVerticalAxis; }
			set { objSeries.bIdxVerticalAxis = value; OnPropertyChanged("IdxVerticalAxis"); }
		}

		public Data.color Color
		{
			get
			{
				return objSeries.objColor;
			}
			set
			{
				objSeries.objColor = value;
				OnPropertyChanged("Color");
				// The background shows the colour only while the series is shown. A colour change
				// on a hidden series therefore needs no background notice.
				if (objSeries.oIsShown)
					OnPropertyChanged("ColorBackground");
			}
		}

		public Data.color ColorBackground
		{
			get
			{
				// A hidden series gets a transparent background, with alpha 0, and black text. A
				// shown series gets its own colour and white text.
				if (!objSeries.oIsShown)
					return new Data.color { bAlpha = 0x00 };
				else
					return objSeries.objColor;
			}
		}

		public Brush BrushForeground
		{
			get
			{
				if (!objSeries.oIsShown)
					return Brushes.Black;
				else
					return Brushes.White;
			}
		}

		#endregion
	}
}
