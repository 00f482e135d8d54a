/*
 * Code-behind for a Grid holding a password box. When the box loads, it takes keyboard focus and
 * is prefilled from a bound User's password, and from then on each edit is written back to that
 * User.
 */
using MELTELIO.SCADA.Client.Protocol;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for actionCfm.xaml
    /// </summary>
    public partial class actionCfm : Grid
    {
        public actionCfm()
        {
            InitializeComponent();
        }

        private void PasswordBoxLoaded(object sender, RoutedEventArgs evtArgs)
        {
            Keyboard.Focus(sender as PasswordBox);
            // The change handler is attached only after this prefill, so setting Password here
            // does not write back to the User.
            if ((sender as PasswordBox).DataContext is MELTELIO.SCADA.Client.Protocol.User)
            {
                (sender as PasswordBox).Password = ((sender as PasswordBox).DataContext as MELTELIO.SCADA.Client.Protocol.User).Password;
            }
            (sender as PasswordBox).PasswordChanged += new RoutedEventHandler(PasswordChanged);
        }

        /// <summary>
        /// Requires the DataContext to be a User whenever the password changes.
        /// </summary>
        private void PasswordChanged(object sender, RoutedEventArgs evtArgs)
        {
            ((sender as PasswordBox).DataContext as MELTELIO.SCADA.Client.Protocol.User).Password= (sender as PasswordBox).Password;
        }
    }
}
