using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for mgmtCfg.xaml
    /// </summary>
    public partial class mgmtCfg : WrapPanel
    {
        /// <summary>
        /// Builds the panel from its markup only; this code-behind keeps no state and handles no
        /// events.
        /// </summary>
        public mgmtCfg()
        {
            InitializeComponent();
        }
    }
}
