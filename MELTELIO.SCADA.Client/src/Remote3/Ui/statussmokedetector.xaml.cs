namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for StatusSmokeDetector.xaml
    /// </summary>
    public partial class StatusSmokeDetector : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the StatusSmokeDetector class.
        /// </summary>
        public StatusSmokeDetector()
        {
            // This loads the XAML-defined smoke detector status view and its bindings.
            this.InitializeComponent();
        }
    }
}
