/*
 * Code-behind for a Grid laid out entirely in XAML.
 */
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class RequestToken: Grid
    {
        public RequestToken()
        {
            InitializeComponent();
        }
    }
}
