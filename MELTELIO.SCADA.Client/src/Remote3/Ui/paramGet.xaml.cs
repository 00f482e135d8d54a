/*
 * Grid for entering a parameter value; once its value TextBox is loaded, a handler gives it focus
 * and selects its current text.
 */
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for paramGet.xaml
    /// </summary>
    public partial class paramGet : Grid
    {
        #region constructor
        public paramGet()
        {
            InitializeComponent();
        }
        #endregion
        #region private methods
        private void TextBoxValueLoaded(object sender, RoutedEventArgs evtArgs)
        {
            TextBox tbxVlue = sender as TextBox;
            tbxVlue.Focus();
            // Selecting all lets the first keystroke replace the shown value instead of being
            // added to it.
            tbxVlue.SelectAll();
        }
        #endregion
    }
}
