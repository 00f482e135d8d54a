using MELTELIO.SCADA.Client.Remote3.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Telerik.Windows.Controls.GridView;
using Protocol = MELTELIO.SCADA.Client.Protocol;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// <see cref="DockPanel"/> showing several SCADA events.
    /// </summary>
    public partial class EventsScada : DockPanel
    {
        /// <summary>
        /// Sets up <see cref="EventsScada"/>.
        /// </summary>
        public EventsScada()
        {
            // Layout and bindings are defined entirely in XAML.
            this.InitializeComponent();
        }
    }
}
