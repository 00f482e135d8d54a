/*
 * StackPanel with no behaviour of its own; the constructor only calls InitializeComponent to load
 * the XAML markup.
 */
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for navLightManTest.xaml
    /// </summary>
    public partial class navLightManTest : StackPanel
    {
        public navLightManTest()
        {
            InitializeComponent();
        }
    }
}
