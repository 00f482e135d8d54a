/*
 * Code-behind for a Grid whose content comes from its XAML markup; the constructor only loads it.
 */
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for cfmExitApp.xaml
    /// </summary>
    public partial class cfmExitApp : Grid
    {
        public cfmExitApp()
        {
            
            InitializeComponent();
        }
    }
}
