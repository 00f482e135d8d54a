/*
 * Code-behind for a dataLogs-based view that passes its CfgReport value to the GdVw grid each time
 * that value changes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Docking;
using Telerik.Windows.Controls.GridView;

namespace MELTELIO.SCADA.Client.Remote3.Ui {
	public partial class plGroupWecDataCur: dataLogs {

		public plGroupWecDataCur() {
			InitializeComponent();
			// The descriptor hook fires on every change of the property, including changes made
			// through bindings. A value already present at construction is not passed on until it
			// changes.
			DependencyPropertyDescriptor.FromProperty( CfgReportProperty, typeof( plGroupWecDataCur ) ).AddValueChanged( this, CfgReportChanged );
		}

		void CfgReportChanged( object sender, EventArgs evtArgs ) {
			GdVw.SetCfgReport( CfgReport );
		}
	}
}
