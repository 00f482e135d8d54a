using MELTELIO.SCADA.Client.Remote3.Data;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Docking;
using Telerik.Windows.Controls.GridView;
using Protocol = MELTELIO.SCADA.Client.Protocol;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Container to show device update
    /// </summary>
    public partial class DeviceUpdate : DockPanel
    {/// <summary>
     /// Sets up <see cref="DeviceUpdate"/>.
     /// </summary>
        public DeviceUpdate()
        {
            // No logic beyond the XAML content. Behaviour comes from bindings set up in markup.
            InitializeComponent();
        }
    }
}
