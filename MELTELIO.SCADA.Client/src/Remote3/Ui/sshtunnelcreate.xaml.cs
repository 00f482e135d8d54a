namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SshTunnelCreate.xaml
    /// </summary>
    public partial class SshTunnelCreate : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the SshTunnelCreate class and sets up its components for use.
        /// </summary>
        public SshTunnelCreate()
        {
            // This loads the XAML-defined layout for creating a tunnel before the control is
            // displayed.
            this.InitializeComponent();
        }
    }
}
