namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for StopExternWec.xaml
    /// </summary>
    public partial class StopExternWec : Grid
    {
        /// <summary>
        /// Initializes a new instance of the StopExternWec class and sets up its components for use.
        /// </summary>
        public StopExternWec()
        {
            // This builds the XAML-defined grid content before the element is used.
            this.InitializeComponent();
        }
    }
}
