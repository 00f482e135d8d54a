using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for BitIndicatorLabel.xaml
    /// </summary>
    public partial class BitIndicatorLabel : Grid
    {
        /// <summary>
        /// Bit indicator with a label; the layout is defined in XAML.
        /// </summary>
        public BitIndicatorLabel()
        {
            this.InitializeComponent();
        }
    }
}
