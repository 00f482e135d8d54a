/*
 * Code-behind for a docked panel whose constructor only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;

using Telerik.Windows.Controls;


namespace MELTELIO.SCADA.Client.Remote3.Ui {
	public partial class contPlHydroElOnl : DockPanel {

		public contPlHydroElOnl() {
			InitializeComponent();
		}
	}
}
