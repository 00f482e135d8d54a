using MELTELIO.SCADA.Client.Remote3.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Telerik.Windows.Controls.GridView;
using MELTELIO.SCADA.Commons.LogWrapper;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Container for all GUI-components for the Active Infeed of an FCU-E2.
    /// </summary>
    public partial class FcuE2Infeed : UserControl
    {
        /// Sets up <see cref="FcuE2Infeed"/>.
        public FcuE2Infeed()
        {
            // All infeed components are declared in XAML. The code-behind only builds the tree.
            this.InitializeComponent();
        }
    }
}
