/*
 * Code-behind for a DockPanel whose content is defined in XAML.
 */
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3
{
    public partial class locDosUserAuths : DockPanel
    {
        public locDosUserAuths()
        {
            InitializeComponent();
        }
    }
}
