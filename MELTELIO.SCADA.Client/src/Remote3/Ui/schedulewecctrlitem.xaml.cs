namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ScheduleWecCtrlItem.xaml
    /// </summary>
    public partial class ScheduleWecCtrlItem : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the ScheduleWecCtrlItem class.
        /// </summary>
        public ScheduleWecCtrlItem()
        {
            // This loads the XAML-defined content of the control. It must run before any named
            // element is used.
            this.InitializeComponent();
        }
    }
}
