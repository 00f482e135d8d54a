using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for cfgSiam.xaml
    /// </summary>
    public partial class CfgSiam : StackPanel
    {
        /// <summary>
        /// Settings panel that only loads its XAML.
        /// </summary>
        public CfgSiam()
        {
            // init class
            InitializeComponent();
        }
    }
}
