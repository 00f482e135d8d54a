using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Remote3
{
	public partial class plGroupAvailsHist : DockPanel
	{
		public List<Interval> Intervals { get; set; }
		public plGroupAvailsHist()
		{
			// Same interval set and order as the availability panel (the intervals the
			// availability request handles), built before InitializeComponent so bindings see it.
			Intervals = new List<Interval>() { Interval.Day, Interval.Month, Interval.Quarter, Interval.Year };
			InitializeComponent();		
			// Inserted at index 0 after InitializeComponent, so the plant column precedes the
			// XAML-defined columns; its header is looked up through the application's translation.
			GridView.Columns.Insert(0, new GridViewDataColumn() { DataMemberBinding = new Binding("AvailabilityM.IdDevice"), Header = ((applicationRemote)Application.Current).DataApp.GetTransl("Plant") });
		}

	}
}
