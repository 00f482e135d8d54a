/*
 * DockPanel whose content is defined in XAML; the constructor only loads that markup through
 * InitializeComponent.
 */
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for OperatingValuesFcuE3.xaml
    /// </summary>
    public partial class OperatingValuesFcuE3 : DockPanel
    {
        #region constructor
        public OperatingValuesFcuE3()
        {
            // Must run first in the constructor so the elements declared in XAML exist before
            // anything uses them.
            InitializeComponent();
        }
        #endregion
    }
}
