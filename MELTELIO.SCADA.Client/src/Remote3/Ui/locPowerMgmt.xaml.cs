/*
 * Power-management panel in which double-clicking a grid cell runs the location's edit command and
 * double-clicking a user name asks the application to show that name deanonymised. The location
 * comes from the DataContext, and each time slot comes from its own row's context.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.RemoteCom.Dto;

using Telerik.Windows;
using Telerik.Windows.Controls.GridView;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class locPowerMgmt : DockPanel
    {
        public locPowerMgmt()
        {
            InitializeComponent();

            // Passing true as the last argument makes the handler run even when the grid has
            // already marked the double-click as handled.
            GdVw.AddHandler(GridViewCellBase.CellDoubleClickEvent, new System.EventHandler<RadRoutedEventArgs>((object sender, RadRoutedEventArgs evtArgs) =>
            {
                // Only double-clicks that land on a data cell count. Clicks on headers or other
                // parts are ignored, and so is the case where the DataContext is not a
                // LocationScada.
                if (evtArgs.OriginalSource is GridViewCell && DataContext is LocationScada leLocScd)
                {
                    // The CanExecute check means the edit runs only while the command allows it.
                    if (leLocScd.CmdEditGetParamPlantPowerMgmt.CanExecute(null)) { leLocScd.CmdEditGetParamPlantPowerMgmt.Execute(null); }
                }
            }), true);
        }

        private void OnMouseDoubleClickUserName(object sender, MouseButtonEventArgs evtArgs)
        {
            if (sender is ContentControl leCtrlCtrl)
            {
                // Slots that have no user name are skipped, so a null name is never passed on.
                if (leCtrlCtrl.DataContext is ViewModel.PowerMgmtTimeSlot leSlt && leSlt.PowerMgmtTimeSlotM.UserName != null)
                {
                    (System.Windows.Application.Current as applicationRemote)?.DataApp.MgmtSIAM.ShowUserNameDeanonymised(leSlt.PowerMgmtTimeSlotM.UserName);
                }
            }
        }
    }
}
