using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for StatusInfoAdditionalData.xaml
    /// </summary>
    public partial class StatusInfoAdditionalData : DockPanel
    {
        /// <summary>
        /// Initializes a new instance of the StatusInfoAdditionalData class.
        /// </summary>
        public StatusInfoAdditionalData()
        {
            // This builds the XAML-defined children of this DockPanel before it is displayed.
            this.InitializeComponent();
        }
    }
}
