/*
 * Code-behind for a user control whose layout and bindings are defined entirely in its XAML
 * markup.
 */
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class PowerMgmtTimeSlot : UserControl
    {
        public PowerMgmtTimeSlot()
        {
            InitializeComponent();
        }
    }
}
