/*
 * Code-behind for a button whose look is defined in XAML.
 */
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class ReadItems: Button
    {
        public ReadItems()
        {
            InitializeComponent();
        }
    }
}
