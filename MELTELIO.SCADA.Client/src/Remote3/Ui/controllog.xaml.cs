/*
 * Code-behind for a control-log panel. Double-clicking a user name in an entry asks the
 * application's MgmtSIAM to show the de-anonymised name for that entry.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MELTELIO.SCADA.Client.Remote3.ViewModel;

namespace MELTELIO.SCADA.Client.Remote3.Ui;

/// <summary>
/// Interaction logic for ControlLog.xaml
/// </summary>
public partial class ControlLog : DockPanel
{
    public ControlLog()
    {
        InitializeComponent();
    }
    
    private void OnMouseDoubleClickUserName(object sender, MouseButtonEventArgs evtArgs)
    {
        // The handler returns silently if the sender is not a ContentControl bound to a
        // ControlLogItem, or if the item has no user name.
        if (sender is not ContentControl itEvtSendConCtrl) return;
        if (itEvtSendConCtrl.DataContext is not ControlLogItem itControlLogItem) return;
        if (itControlLogItem.ControlLogItemM.UserName == null) return;
        (Application.Current as applicationRemote)?.DataApp.MgmtSIAM.ShowUserNameDeanonymised(itControlLogItem.ControlLogItemM.UserName);
    }
}
