/*
 * Code-behind for a UserControl whose content comes from its XAML markup; the constructor only
 * loads it.
 */
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for chargingStation.xaml
    /// </summary>
    public partial class ChargingStation : UserControl
    {
        public ChargingStation()
        {
            this.InitializeComponent();
        }
    }
}
