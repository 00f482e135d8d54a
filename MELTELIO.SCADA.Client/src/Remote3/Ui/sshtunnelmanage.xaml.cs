namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SshTunnelManage.xaml
    /// </summary>
    public partial class SshTunnelManage : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the SshTunnelManage class and sets up its components for use.
        /// </summary>
        public SshTunnelManage()
        {
            // This loads the XAML-defined layout for managing tunnels before the control is
            // displayed.
            this.InitializeComponent();
        }
    }
}
