/*
 * A grid whose content comes entirely from its XAML markup; the constructor only builds that
 * markup.
 */
using System.Windows;
using System.Windows.Controls;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.ChartView;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class UniversallyUniqueIdentifier : Grid
    {
        public UniversallyUniqueIdentifier()
        {
            InitializeComponent();
        }
    }
}
