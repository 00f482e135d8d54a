using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for cfgServer
    /// </summary>
    public partial class cfgServer : DockPanel
    {
        /// <summary>
        /// Server settings panel; its behaviour lives in the XAML bindings.
        /// </summary>
        public cfgServer()
        {
            // init class
            InitializeComponent();          

        }
    }
}
