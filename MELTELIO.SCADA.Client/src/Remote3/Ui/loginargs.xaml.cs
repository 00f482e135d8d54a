/*
 * Login form that keeps the PasswordBox in step with the Data.loginArgs object in its DataContext
 * and picks which field gets focus first. Code does this because PasswordBox.Password is not a
 * dependency property and cannot be bound in markup. The password is copied in when the box loads
 * and copied back out on each change.
 */
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class loginArgs : Grid
    {
        public loginArgs()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the box with any password already stored in the login arguments.
        /// </summary>
        private void PasswordBoxLoaded(object sender, RoutedEventArgs pstrEvtArgs)
        {
            (sender as PasswordBox).Password = ((sender as PasswordBox).DataContext as MELTELIO.SCADA.Client.Remote3.Data.loginArgs).Password;
        }

        private void PasswordChanged(object sender, RoutedEventArgs pstrEvtArgs)
        {
            ((sender as PasswordBox).DataContext as MELTELIO.SCADA.Client.Remote3.Data.loginArgs).Password = (sender as PasswordBox).Password;
        }

        /// <summary>
        /// In the hardlock-cloud case the user name is focused first, and otherwise the password
        /// box is.
        /// </summary>
        private void LoginLoaded(object sender, RoutedEventArgs pstrEvtArgs)
        {
            if ((this.DataContext as MELTELIO.SCADA.Client.Remote3.Data.loginArgs).IsHardlockCloud)
            {
                TextBoxUserName.Focus();
            }
            else
            {
                PasswordBoxPassword.Focus();
            }
        }

        /// <summary>
        /// When the password box is enabled or disabled, focus is moved back to it.
        /// </summary>
        private void PasswordBoxPasswordIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs pstrEvtArgs)
        {
            PasswordBoxPassword.Focus();
        }
    }
}
