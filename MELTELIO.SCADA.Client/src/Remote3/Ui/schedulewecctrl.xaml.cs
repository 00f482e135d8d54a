namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using MELTELIO.SCADA.Client.Remote3.ViewModel;

    /// <summary>
    /// User interface component for displaying and editing schedule data, facilitating interaction with the underlying
    /// scheduling system.
    /// </summary>
    public partial class ScheduleWecCtrl
    {
        /// <summary>
        /// Initializes a new instance of the ScheduleWecCtrl class and sets up its components for use.
        /// </summary>
        public ScheduleWecCtrl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Handles the MouseDoubleClick event for the user name control within the schedule.
        /// </summary>
        /// <remarks>Retrieves the user name associated with the schedule item from the connected
        /// management service. If the user name is available, the application initiates the process to display its
        /// de-anonymised equivalent.</remarks>
        /// <param name="sender">The source of the event, typically the control within the UI that was double-clicked.</param>
        /// <param name="evtArgs">The event data associated with the mouse button event.</param>
        private void OnMouseDoubleClickUserName(object sender, MouseButtonEventArgs evtArgs)
        {
            // Only a ContentControl sender is handled; any other sender type leaves the method
            // without action.
            ContentControl cntCtrlUserDo = sender as ContentControl;
            if (cntCtrlUserDo != null)
            {
                // Get  user name of  schedule: data context of content control is calss ScheduleWecCtrlItem
                ViewModel.ScheduleWecCtrlItem scheduleWecCtrlItem = cntCtrlUserDo.DataContext as ViewModel.ScheduleWecCtrlItem;
                // The data context is expected to be a ViewModel.ScheduleWecCtrlItem. Any other
                // context, or none, means there is no schedule user to show.
                if (scheduleWecCtrlItem != null)
                {
                    // A schedule without a user name does nothing. If the application object is
                    // not applicationRemote, the null-conditional call also does nothing.
                    if (scheduleWecCtrlItem.ScheduleWecCtrlItemM.NameUser != null)
                    {
                        (System.Windows.Application.Current as applicationRemote)?.
                            DataApp.MgmtSIAM.ShowUserNameDeanonymised(scheduleWecCtrlItem.ScheduleWecCtrlItemM.NameUser);
                    }
                }
            }
        }
    }
}
