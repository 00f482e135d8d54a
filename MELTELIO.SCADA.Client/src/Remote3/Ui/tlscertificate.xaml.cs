namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for TlsCertificate.xaml
    /// </summary>
    public partial class TlsCertificate : Grid
    {
        /// <summary>
        /// Initializes a new instance of the TlsCertificate class.
        /// </summary>
        public TlsCertificate()
        {
            // This loads the XAML-defined certificate settings grid.
            this.InitializeComponent();
        }
    }
}
