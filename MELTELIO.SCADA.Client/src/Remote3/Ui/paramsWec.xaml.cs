using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for paramsWec.xaml
    /// </summary>
    public partial class paramsWec : Grid
    {
        /// <summary>
        /// Builds the grid from its markup only; this code-behind holds no state or handlers.
        /// </summary>
        public paramsWec()
        {
            InitializeComponent();
        }
    }
}
