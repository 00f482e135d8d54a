/*
 * Code-behind for a grid view whose constructor only loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Docking;

using MELTELIO.SCADA.Client.Remote3.ViewModel;

namespace MELTELIO.SCADA.Client.Remote3.Ui {
	public partial class plColPrevDataLogs: Grid {

		public plColPrevDataLogs() {
			InitializeComponent();
		}
	}
}
