/*
 * Code-behind for a DockPanel-based control that only loads its XAML-defined content.
 */
using MELTELIO.SCADA.Client.Protocol;
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class ContPlCsBcsa : DockPanel
    {
        public ContPlCsBcsa()
        {
            InitializeComponent();
        }
    }
}
