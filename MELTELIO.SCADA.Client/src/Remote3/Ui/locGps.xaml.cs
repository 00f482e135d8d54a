/*
 * Code-behind for a docked panel whose content comes entirely from its markup.
 */
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class locGps : DockPanel
    {
        public locGps()
        {
            InitializeComponent();
        }
    }
}
