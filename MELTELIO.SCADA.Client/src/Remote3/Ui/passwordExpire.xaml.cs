/*
 * StackPanel with no logic of its own; its constructor only loads the XAML content via
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for passwordExpire.xaml
    /// </summary>
    public partial class passwordExpire : StackPanel
    {
        public passwordExpire()
        {
            InitializeComponent();
        }
    }
}
