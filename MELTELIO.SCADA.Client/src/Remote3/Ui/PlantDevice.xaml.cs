using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for PlantDevice.xaml
    /// </summary>
    public partial class PlantDevice : DockPanel
    {
        /// <summary>
        /// Builds the panel from its markup only; this code-behind holds no state or handlers.
        /// </summary>
        public PlantDevice()
        {
            InitializeComponent();
        }
    }
}
