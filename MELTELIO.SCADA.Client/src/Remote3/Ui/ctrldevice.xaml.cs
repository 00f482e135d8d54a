/*
 * Code-behind for a device control grid. A double click runs the location's edit-setpoint command,
 * if it can execute.
 */
using System.Windows.Controls;
using System.Windows.Input;
using MELTELIO.SCADA.Client.Remote3.ViewModel;

namespace MELTELIO.SCADA.Client.Remote3.Ui;
public partial class CtrlDevice : Grid
{
    public CtrlDevice() => InitializeComponent();

    /// <summary>
    /// Mouse double click edits command.
    /// </summary>
    private void SetpointSetCtrlDeviceMouseDoubleClick(object sender, MouseButtonEventArgs evtArgs)
    {
        // The cast assumes the DataContext is a LocationScada; any other value throws.
        var location = (LocationScada)DataContext;
        if (location.CmdEditSetpointSetCtrlDeviceGet.CanExecute(null)) { location.CmdEditSetpointSetCtrlDeviceGet.Execute(null); }
    }
}
