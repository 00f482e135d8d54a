using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    //User control to display specific WEC measurements
    public partial class wecViewOverall : DockPanel
    {
        #region Constructor

        /// <summary>
        /// Builds the measurement layout from the XAML part.
        /// </summary>
        public wecViewOverall()
        {
            InitializeComponent();
        }

        #endregion Constructor
    }
}
