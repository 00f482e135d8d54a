/*
 * Code-behind for a grid view whose constructor only loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;
using MELTELIO.SCADA.Client.Remote3.Data;
using Telerik.Windows.Controls.GridView;


namespace MELTELIO.SCADA.Client.Remote3.Ui {
	public partial class plGroupWecLiveGridVw: Grid {
					
	  public plGroupWecLiveGridVw() {
			InitializeComponent();
		}

	}
}
