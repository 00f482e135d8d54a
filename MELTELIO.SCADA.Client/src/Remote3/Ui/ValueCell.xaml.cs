using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    //User control for a value combined with unity
    public partial class ValueCell : TextBlock
    {
        #region Constructor

        /// <summary>
        /// Loads the markup's TextBlock settings, so content and styling come from the XAML part.
        /// </summary>
        public ValueCell()
        {
            InitializeComponent();
        }

        #endregion Constructor
    }
}
