/*
 * Code-behind for a user control that only loads its XAML content.
 */
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class ContPlFcuE2 : UserControl
    {
        public ContPlFcuE2()
        {
            InitializeComponent();
        }
    }
}
