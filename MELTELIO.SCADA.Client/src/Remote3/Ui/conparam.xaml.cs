using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui;

/// <summary>
/// Interaction logic for conParam.xaml
/// </summary>
public partial class conParam : StackPanel
{
    /// <summary>
    /// Builds the parameter panel from its markup.
    /// </summary>
    public conParam()
    {
        InitializeComponent();
    }

    /// <summary>
    /// PasswordBox.Password cannot be bound, so the upload user's password is copied on every change.
    /// </summary>
    private void PasswordBoxPasswordChanged(object sender, System.Windows.RoutedEventArgs evtArgs)
    {
        ((sender as PasswordBox).DataContext as Data.conParam).ConArgs.UploadUserPassword = (sender as PasswordBox).Password;
    }
}
