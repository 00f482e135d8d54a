/*
 * Code-behind for a DockPanel whose content and bindings are defined entirely in its XAML markup.
 */
using System.Windows.Controls;
using System.Windows;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class ProgVersPlMultiple
      : DockPanel
    {
        public ProgVersPlMultiple()
        {
            InitializeComponent();
        }
    }
}
