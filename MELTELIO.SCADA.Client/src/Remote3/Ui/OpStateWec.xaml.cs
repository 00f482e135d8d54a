using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for OpStateWec.xaml
    /// </summary>
    public partial class OpStateWec : UserControl
    {
        /// <summary>
        /// Builds the control from its markup only; this code-behind holds no state or handlers.
        /// </summary>
        public OpStateWec()
        {
            InitializeComponent();
        }
    }
}
