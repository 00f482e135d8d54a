/*
 * Edits a user's password through a PasswordBox: on load the box is filled from the bound user's
 * password, and after that every change is written back to it.
 */
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class user : Grid
    {
        public user()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The change handler is attached only after the initial fill, so setting Password here
        /// does not write back.
        /// </summary>
        private void PasswordBoxLoaded(object sender, RoutedEventArgs pstrEvtArgs)
        {
            if ((sender as PasswordBox).DataContext is MELTELIO.SCADA.Client.Remote3.ViewModel.user)
            {
                (sender as PasswordBox).Password = ((sender as PasswordBox).DataContext as MELTELIO.SCADA.Client.Remote3.ViewModel.user).User.Password;
            }

            (sender as PasswordBox).PasswordChanged += PasswordChanged;
        }

        /// <summary>
        /// Requires the box's DataContext to be a ViewModel user.
        /// </summary>
        private void PasswordChanged(object sender, RoutedEventArgs pstrEvtArgs)
        {
            ((sender as PasswordBox).DataContext as MELTELIO.SCADA.Client.Remote3.ViewModel.user).User.Password = (sender as PasswordBox).Password;
        }
    }
}
