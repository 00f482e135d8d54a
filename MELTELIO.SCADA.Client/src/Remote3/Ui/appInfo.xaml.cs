using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for appInfo.xaml
    /// </summary>
    public partial class appInfo : StackPanel
    {
        /// <summary>
        /// Application information panel that only loads its XAML.
        /// </summary>
        public appInfo()
        {
            InitializeComponent();
        }

    }
}
