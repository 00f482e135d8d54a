namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Windows;
    using System.Windows.Input;
    using MELTELIO.SCADA.Client.Protocol;
    using MELTELIO.SCADA.Client.Remote3.Data;
    using MELTELIO.SCADA.Client.Remote3.ViewModel;
    using Telerik.Windows.Controls;

    /// <summary>
    /// Representation panel for remote display functions <see cref="plRemoteDisplay"/>
    /// </summary>
    public partial class plRemoteDisplay
    {
        /// <summary>
        /// Initialize a new instance of a representation panel for remote display functions
        /// <see cref="plRemoteDisplay"/>.
        /// </summary>
        public plRemoteDisplay()
        {
            this.InitializeComponent();
            // Each keypad is tied to this panel and given one keyboard key, so the keyboard can
            // drive the same turbine keys as the buttons.
            this.KeypadLeft.SetMonitorContainer(this);
            this.KeypadLeft.AddKey(System.Windows.Input.Key.Left);
            this.KeypadRight.SetMonitorContainer(this);
            this.KeypadRight.AddKey(System.Windows.Input.Key.Right);
            this.KeypadDown.SetMonitorContainer(this);
            this.KeypadDown.AddKey(System.Windows.Input.Key.Down);
            this.KeypadUp.SetMonitorContainer(this);
            this.KeypadUp.AddKey(System.Windows.Input.Key.Up);
            this.KeypadEnter.SetMonitorContainer(this);
            this.KeypadEnter.AddKey(System.Windows.Input.Key.Return);
            this.KeypadLeftRight.SetMonitorContainer(this);
            this.KeypadLeftRight.AddKey(System.Windows.Input.Key.Home);
            this.KeypadUpDown.SetMonitorContainer(this);
            this.KeypadUpDown.AddKey(System.Windows.Input.Key.End);
            this.KeypadExit.SetMonitorContainer(this);
            this.KeypadExit.AddKey(System.Windows.Input.Key.Delete);
        }

        /// <summary>
        /// Handles the IsPressed changed event of the <see cref="keypad"/> control.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="evtArgs"> Contains the event data.</param>
        private void KeypadIsPressedChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs evtArgs)
        {
            dataApp dataApp = (System.Windows.Application.Current as applicationRemote)!.DataApp;
            // The SCADA location is three parents above the remote display plant; without a plant
            // no key is handled at all.
            LocationScada? locScada = dataApp.RemoteDisplay.Plant != null ? dataApp.RemoteDisplay.Plant.Parent!.Parent!.Parent as LocationScada : null;
            if (locScada != null)
            {
                keypad tagKeypad = (sender as keypad)!;
                if (tagKeypad.IsPressed)
                {
                    // Key presses are only forwarded when no password check is pending and the
                    // location allows execution; otherwise the press is ignored.
                    bool isPwdCheckReq = locScada.IsPwdCheckRequired;
                    bool isExecutable = locScada.GetCanExecute(false);
                    if (!isPwdCheckReq && isExecutable)
                    {
                        KeyCode keyCode = (KeyCode)tagKeypad.Tag;
                        // Each accepted press records the time and extends the session.
                        dataApp.RemoteDisplay.DateTimeKeyCode = System.DateTime.Now;
                        dataApp.RemoteDisplay.DateTimeSessionExtended = System.DateTime.Now;
                        // The first press only starts the remote session and executes it when the
                        // state is R; the key itself is not sent, only later presses add key
                        // codes.
                        if (!dataApp.RemoteDisplay.Plant.RemoteCtrDatNr.IsRunnable)
                        {
                            dataApp.RemoteDisplay.Plant.RemoteCtrDatNr.IsRunnable = true;
                            if (dataApp.RemoteDisplay.Plant.RemoteCtrDatNr.StateCom == Com.State.bReady)
                            {
                                locScada.ExecuteAction(dataApp.RemoteDisplay.Plant.RemoteCtrDatNr);
                            }
                        }
                        else
                        {
                            dataApp.RemoteDisplay.KeyCode = keyCode;
                            dataApp.RemoteDisplay.Plant.RemoteCtrDatNr.AddKeyCode((byte)keyCode);
                        }
                    }
                }
                else
                {
                    // Releasing any key resets the shown key to NoKey, whether or not the press
                    // was forwarded.
                    dataApp.RemoteDisplay.KeyCode = KeyCode.NoKey;
                }
            }
        }

        /// <summary>
        /// Handles the value enabled changed event of the <see cref="RadWatermarkTextBox "/> UI controls.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="evtArgs"> Contains the event data.</param>
        private void ValueIsEnabledChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs evtArgs)
        {
            // Focus is moved to the text box only when it becomes enabled, so the operator can
            // type at once.
            if ((bool)evtArgs.NewValue == true)
            {
                Keyboard.Focus(sender as RadWatermarkTextBox);
            }
        }
      
        /// <summary>
        /// Handles ButtonClicked event of the 'Service code' button control.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="evtArgs"> Contains the event data.</param>
        private void ButtonClickServiceCode(object sender, RoutedEventArgs evtArgs)
        {
            (this.DataContext as remoteDisplay)!.CmdSetDirectServiceCode.Execute(this.PasswordBoxValue.Password);
            // The entered code is cleared right after the command runs so it does not stay in the
            // box.
            this.PasswordBoxValue.Password = null;
        }
    }
}
