using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for BatProtection.xaml
    /// </summary>
    public partial class BatProtection : DockPanel
    {
        /// <summary>
        /// Protection panel; the layout is defined in XAML.
        /// </summary>
        public BatProtection()
        {
            InitializeComponent();
        }
    }
}
