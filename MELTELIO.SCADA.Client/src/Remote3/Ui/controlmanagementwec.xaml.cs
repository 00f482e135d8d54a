/*
 * Code-behind for a control management view. Double-clicking a user name asks the application's
 * MgmtSIAM to show the de-anonymised form of that stop entry's user name.
 */
using System.Windows.Controls;
using System.Windows.Input;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using System.Windows;

namespace MELTELIO.SCADA.Client.Remote3.Ui;

/// <summary>
/// Interaction logic for ControlManagementWec.xaml
/// </summary>
public partial class ControlManagementWec : UserControl
{
    public ControlManagementWec()
    {
        InitializeComponent();
    }

    private void OnMouseDoubleClickUserName(object sender, MouseButtonEventArgs evtArgs)
    {
        // The handler returns silently unless the sender is a ContentControl bound to a WecStop
        // that has a user name.
        if (sender is not ContentControl itEvtSendConCtrl) return;
        if (itEvtSendConCtrl.DataContext is not WecStop itApcAction) return;
        if (itApcAction.WecStopM.UserName== null) return;
        (Application.Current as applicationRemote)?.DataApp.MgmtSIAM.ShowUserNameDeanonymised(itApcAction.WecStopM.UserName);
    }
}
