/*
 * Code-behind of the main window. It defines two routed commands bound to keyboard shortcuts and
 * forwards them to commands on the dataApp set as DataContext. It also handles window and docking
 * events. Each CanExecute handler mirrors the view model command's state, so a shortcut is enabled
 * exactly when its command is. Closing is cancelled unless dataApp.GetIsExitApp allows it, and
 * after closing the docking layout is saved for a logged-in user.
 */
using MELTELIO.SCADA.Client.Remote3.Data;
using static MELTELIO.SCADA.Util.Logger;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Docking;
using System.Windows;
using System.Windows.Input;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaktionslogik für WindowMainApp.xaml
    /// </summary>
    public partial class WindowMainApp : View.WindowMain
    {
        #region Properties

        public static RoutedUICommand CmdUserLogout { get; set; }
        public static RoutedUICommand CmdLocConGet { get; set; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// The static constructor runs once per type, so the gestures are registered a single time
        /// and shared by every window instance.
        /// </summary>
        static WindowMainApp()
        {
            CmdUserLogout = new RoutedUICommand();
            CmdUserLogout.InputGestures.Add(new KeyGesture(Key.L, ModifierKeys.Control));

            CmdLocConGet = new RoutedUICommand();
            CmdLocConGet.InputGestures.Add(new KeyGesture(Key.C, ModifierKeys.Control));
        }

        public WindowMainApp() : base()
        {
            // The two verbose log lines bracket InitializeComponent, so the time taken to load the
            // XAML shows in the log.
            LogWriter.Log(Commons.LogWrapper.LogLevel.VERBOSE, "Main window InitializeComponent start");
            InitializeComponent();
            LogWriter.Log(Commons.LogWrapper.LogLevel.VERBOSE, "Main window InitializeComponent end");
        }

        #endregion Constructor

        #region EventHandler

        private void CmdBindingCanExecuteUserLogout(object sender, System.Windows.Input.CanExecuteRoutedEventArgs evtArgs)
        {
            // Assumes the DataContext is a dataApp and asks its command with a null parameter.
            evtArgs.CanExecute = (DataContext as dataApp).CmdUserLogout.CanExecute(null);
        }

        /// <summary>
        /// The view model command is executed with true as its parameter, while its CanExecute was
        /// queried with null.
        /// </summary>
        private void CmdBindingExecutedUserLogout(object sender, System.Windows.Input.ExecutedRoutedEventArgs evtArgs)
        {
            (DataContext as dataApp).CmdUserLogout.Execute(true);
        }

        private void CmdBindingCanExecuteLocConGet(object sender, System.Windows.Input.CanExecuteRoutedEventArgs evtArgs)
        {
            evtArgs.CanExecute = (DataContext as dataApp).CmdLocConGet.CanExecute(null);
        }

        private void CmdBindingExecutedLocConGet(object sender, System.Windows.Input.ExecutedRoutedEventArgs evtArgs)
        {
            (DataContext as dataApp).CmdLocConGet.Execute(null);
        }

        /// <summary>
        /// Hides the centre drop indicator of the docking compass shown while a pane is dragged.
        /// </summary>
        private void PreviewShowCompass(object sender, PreviewShowCompassEventArgs evtArgs)
        {
            evtArgs.Compass.IsCenterIndicatorVisible = false;
        }

        /// <summary>
        /// The window closes only when the user confirms the exit (if the settings ask for it).
        /// </summary>
        private void ClosingWindowMain(object sender, System.ComponentModel.CancelEventArgs evtArgs)
        {
            evtArgs.Cancel = !(DataContext as dataApp).GetIsExitApp();
        }

        private void ClosedWindowMain(object sender, System.EventArgs eventArgs)
        {
            // Reads the view model from the application object instead of from DataContext.
            var dataApp = (Application.Current as applicationRemote).DataApp;

            if (dataApp.Login != null) // If there is user logged in
                dataApp.SaveLayout((sender as WindowMainApp).Docking);
        }

        /// <summary>
        /// Runs every time a submenu of this menu opens. Only an item tagged "Workaround" triggers
        /// the awaited asynchronous group refresh; other items do nothing here.
        /// </summary>
        private async void SubmenuOpenedConnect(object sender, Telerik.Windows.RadRoutedEventArgs evtArgs)
        {
            RadMenuItem menuItem = evtArgs.Source as RadMenuItem;

            if (menuItem.Tag != null && menuItem.Tag.ToString() == "Workaround")
            {
                await(this.DataContext as dataApp).UpdateGroupsAsync();
            }
        }

        #endregion EventHandler
    }
}
