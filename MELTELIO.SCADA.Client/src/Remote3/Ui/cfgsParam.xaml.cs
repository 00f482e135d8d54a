using MELTELIO.SCADA.Client.Remote3.ViewModel;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for cfgsParam.xaml
    /// </summary>
    public partial class cfgsParam : DockPanel
    {
        /// <summary>
        /// Parameter settings panel; the code behind only loads the XAML, and the data comes from
        /// its DataContext.
        /// </summary>
        public cfgsParam()
        {
            // init class
            InitializeComponent();


        }
    }
}
