/*
 * Code-behind for a setpoint schedule panel. Its double-click handler asks the application's
 * MgmtSIAM to show the deanonymised user name of the clicked schedule entry.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class ScheduleSetpoint
      : DockPanel
    {
        public ScheduleSetpoint()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing unless the sender is a ContentControl bound to a ScheduleSetpoint DTO with
        /// a non-null UserName. It also does nothing when the application is not an
        /// applicationRemote.
        /// </summary>
        private void OnMouseDoubleClickUserName(object sender,
          MouseButtonEventArgs evtArgs)
        {
            if(sender is ContentControl objContentControl)
                if(objContentControl.DataContext is
                  MELTELIO.SCADA.RemoteCom.Dto.ScheduleSetpoint objItem)
                    if(objItem.UserName is { })
                        (Application.Current
                          as applicationRemote)?.DataApp.MgmtSIAM
                            .ShowUserNameDeanonymised(objItem.UserName);
        }
    }
}
