/*
 * DockPanel whose only code loads its XAML-defined content through InitializeComponent in the
 * constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for PlantDevCtrlRbh.xaml
    /// </summary>
    public partial class PlantDevCtrlRbh : DockPanel
    {
        public PlantDevCtrlRbh()
        {
            InitializeComponent();
        }
    }
}
