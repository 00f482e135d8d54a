using System.Collections.Generic;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Container for defining start- and end-<see cref="System.DateTime"/> to read a data log. It includes input fields for date and time.
    /// </summary>
    public partial class DateTimeCfg : StackPanel
    {
        /// <summary>
        /// Sets up new instance.
        /// </summary>
        public DateTimeCfg()
        {
            this.InitializeComponent();
            // Replaces the picker's clock items with an empty list, so the time part offers no
            // preset times and must be entered by hand.
            this.TimePicker.ClockItemsSource = new List<System.TimeSpan>();
        }
    }
}
