/*
 * Code-behind for a DockPanel laid out entirely in XAML.
 */
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class reportMgmt
      : DockPanel
    {
        public reportMgmt()
        {
            InitializeComponent();
        }
    }
}
