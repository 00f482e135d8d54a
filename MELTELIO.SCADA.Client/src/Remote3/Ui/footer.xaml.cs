using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for footer.xaml.
    /// </summary>
    public partial class footer : Grid
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public footer()
        {
            // Builds the footer layout declared in the markup; no further state is set up.
            InitializeComponent();
        }
    }
}
