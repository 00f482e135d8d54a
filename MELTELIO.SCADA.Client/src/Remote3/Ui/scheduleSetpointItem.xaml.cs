/*
 * Code-behind for a user control laid out entirely in XAML.
 */
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class ScheduleSetpointItem: UserControl
    {
        public ScheduleSetpointItem()
        {
            InitializeComponent();
        }
    }
}
