/*
 * Grid for typing a new password and its confirmation. PasswordBox.Password is not a dependency
 * property and cannot be bound, so the change handlers copy each box's text into sNew or sConfirm
 * on the view-model passwordEdit found in that box's DataContext. The new-password box takes
 * keyboard focus when loaded.
 */
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    ///	<summary>
    ///	Interaction logic for passwordEdit.xaml
    ///	</summary>
    public partial class passwordEdit : Grid
    {
        #region constructor
        public passwordEdit()
        {
            InitializeComponent();
        }
        #endregion
        #region private methods
        private void PasswordBoxNewLoaded(object sender, RoutedEventArgs evtArgs)
        {
            // Keyboard focus lets the user type at once without clicking the box first.
            Keyboard.Focus(sender as PasswordBox);
        }
        private void PasswordChangedNew(object sender, RoutedEventArgs evtArgs)
        {
            PasswordBox pbxPwdNew = sender as PasswordBox;
            // The full name is needed because this view class has the same name, passwordEdit, as
            // the view-model class.
            MELTELIO.SCADA.Client.Remote3.ViewModel.passwordEdit actionPropPwd = pbxPwdNew.DataContext as MELTELIO.SCADA.Client.Remote3.ViewModel.passwordEdit;
            actionPropPwd.sNew = pbxPwdNew.Password;
        }
        private void PasswordChangedConfirm(object sender, RoutedEventArgs evtArgs)
        {
            PasswordBox pbxPwdConfirm = sender as PasswordBox;
            MELTELIO.SCADA.Client.Remote3.ViewModel.passwordEdit actionPropPwd = pbxPwdConfirm.DataContext as MELTELIO.SCADA.Client.Remote3.ViewModel.passwordEdit;
            // Runs on every change, so sConfirm always holds the box's current text.
            actionPropPwd.sConfirm = pbxPwdConfirm.Password;
        }
        #endregion
    }
}
