/*
 * Code-behind for a Grid whose content is defined entirely in its XAML markup.
 */
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class plWecOnlRed : Grid
    {
        public plWecOnlRed()
        {
            InitializeComponent();
        }
    }
}
