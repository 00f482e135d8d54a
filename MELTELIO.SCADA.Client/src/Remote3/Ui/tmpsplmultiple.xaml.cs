namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for TmpsPlMultiple.xaml
    /// </summary>
    public partial class TmpsPlMultiple : Grid
    {
        /// <summary>
        /// Initializes a new instance of the TmpsPlMultiple class and prepares its components for use.
        /// </summary>
        public TmpsPlMultiple()
        {
            // This builds the XAML-defined grid content before the element is used.
            this.InitializeComponent();
        }
    }
}
