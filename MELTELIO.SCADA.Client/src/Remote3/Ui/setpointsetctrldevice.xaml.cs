namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SetpointSetCtrlDevice.xaml
    /// </summary>
    public partial class SetpointSetCtrlDevice : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the SetpointSetCtrlDevice class.
        /// </summary>
        public SetpointSetCtrlDevice()
        {
            // This loads the XAML-defined content, so the bindings exist once the control is
            // shown.
            this.InitializeComponent();
        }
    }
}
