using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for navLightCtrl.xaml
    /// </summary>
    public partial class navLightCtrl : WrapPanel
    {
        /// <summary>
        /// Builds the panel from its markup only; no state or event handling lives here.
        /// </summary>
        public navLightCtrl()
        {
            InitializeComponent();
        }
    }
}
