using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    //User control showing a warning for expired certificate
    public partial class WarningExpiredCertificate : UserControl
    {
        #region Constructor

        /// <summary>
        /// Builds the warning content from the XAML part.
        /// </summary>
        public WarningExpiredCertificate()
        {
            InitializeComponent();
        }

        #endregion Constructor
    }
}
