/*
 * Code-behind for a grid panel whose content comes entirely from its markup.
 */
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class locMsg : Grid
    {
        public locMsg()
        {
            InitializeComponent();
        }
    }
}
