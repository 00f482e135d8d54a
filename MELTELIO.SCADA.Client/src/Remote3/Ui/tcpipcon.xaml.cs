namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// TCP/IP connection settings view
    /// </summary>
    public partial class tcpIpCon : Grid
    {
        /// <summary>
        /// Initializes a new instance of <see cref="tcpIpCon" />
        /// </summary>
        public tcpIpCon()
        {
            // This loads the XAML-defined TCP/IP connection settings grid.
            this.InitializeComponent();
        }
    }
}
