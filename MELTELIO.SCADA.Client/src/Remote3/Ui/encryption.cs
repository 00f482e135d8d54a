using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// <see cref="Canvas"/> to show the encryption colors.
    /// </summary>
    public partial class encryption : Canvas
    {
        /// <summary>
        /// Sets up new instance.
        /// </summary>
        public encryption()
        {
            // Content and colours are defined in the XAML part.
            this.InitializeComponent();
        }
    }
}
