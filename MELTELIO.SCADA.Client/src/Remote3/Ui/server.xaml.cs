namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for Server.xaml
    /// </summary>
    public partial class Server : Grid
    {
        /// <summary>
        /// Initializes a new instance of the Server class.
        /// </summary>
        public Server()
        {
            // This builds the XAML-defined grid content before the element is used.
            this.InitializeComponent();
        }
    }
}
