/*
 * A dock panel whose constructor only builds the content declared in its XAML markup.
 */
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Util;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class users : DockPanel
    {
        public users()
        {
            InitializeComponent();
        }
    }
}
