using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for BnkLog.xaml
    /// </summary>
    public partial class BnkLog : GroupBox
    {
        /// <summary>
        /// Group box that displays the log; it only loads its XAML.
        /// </summary>
        public BnkLog()
        {
            InitializeComponent();
        }
    }
}
