using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for BitIndicator.xaml
    /// </summary>
    public partial class BitIndicator : Grid
    {
        /// <summary>
        /// Shows the state of a single bit; the layout is defined in XAML.
        /// </summary>
        public BitIndicator()
        {
            InitializeComponent();
        }
    }
}
