/*
 * A dock panel whose content comes only from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class UserLimits : DockPanel
    {
        public UserLimits()
        {
            InitializeComponent();
        }
    }
}
