namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for StatusInverter.xaml
    /// </summary>
    public partial class StatusInverter : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the StatusInverter class.
        /// </summary>
        public StatusInverter()
        {
            // This loads the XAML-defined inverter status view and its bindings.
            this.InitializeComponent();
        }
    }
}
