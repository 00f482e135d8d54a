using Telerik.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for CertificatesIdp.xaml
    /// </summary>
    public partial class CertificatesIdp : RadGridView
    {
        /// <summary>
        /// Grid of identity provider certificates, set up entirely in XAML.
        /// </summary>
        public CertificatesIdp()
        {
            InitializeComponent();
        }
    }
}
