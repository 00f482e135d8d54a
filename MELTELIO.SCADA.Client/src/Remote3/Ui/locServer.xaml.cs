/*
 * Server panel in which double-clicking a log entry's user name asks the application to show that
 * name deanonymised.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class locServer : Grid
    {
        public locServer()
        {
            InitializeComponent();
        }

        private void OnMouseDoubleClickUserName(object sender, MouseButtonEventArgs evtArgs)
        {
            if (sender is ContentControl leCtrlCtrl)
            {
                // The entry comes from the clicked control's DataContext. Entries with a null user
                // name are ignored.
                if (leCtrlCtrl.DataContext is ProgramLog leLog && leLog.UserName != null)
                {
                    (System.Windows.Application.Current as applicationRemote)?.DataApp.MgmtSIAM.ShowUserNameDeanonymised(leLog.UserName);
                }
            }
        }
    }
}
