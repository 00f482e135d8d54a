/*
 * Ties the plGroupWec parameter command to the tab. When the data context moves to another group,
 * the new group takes over the running flag and runs its refresh command. The control parameter
 * view's visibility also switches the command on and off.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3
{
  public partial class contPlGroupWec : TabControl
  {
    #region CONSTRUCTOR

    public contPlGroupWec()
    {
      this.InitializeComponent();
    }

    #endregion

    #region EVENTHANDLER

    private void PlGroupDataContextChanged(System.Object sender, DependencyPropertyChangedEventArgs evtArgs)
    {
      if (evtArgs.OldValue is plGroupWec)
      {
        plGroupWec plGrWec = evtArgs.OldValue as plGroupWec;
        if (evtArgs.NewValue is plGroupWec)
        {
          plGroupWec plGrWecNew = evtArgs.NewValue as plGroupWec;
          plGrWecNew.ComCmdParamWecs.Com.IsRunnable = plGrWec.ComCmdParamWecs.Com.IsRunnable;
          if (plGrWecNew.ComCmdParamWecs.RelayCmdRefresh.CanExecute(null))
          {
            plGrWecNew.ComCmdParamWecs.RelayCmdRefresh.Execute(null);
          }
        }
        // The old group is stopped only after its flag was copied above; stopping it first would
        // always pass false to the new group.
        plGrWec.ComCmdParamWecs.Com.IsRunnable = false;
      }
    }

    private void CtrlParamIsVisibleChanged(System.Object sender, DependencyPropertyChangedEventArgs evtArgs)
    {
      if ((sender as FrameworkElement).Tag is plGroupWec)
      {
        Data.ComCommand comCmd = ((sender as FrameworkElement).Tag as plGroupWec).ComCmdParamWecs;
        // Being shown sets the flag to true and being hidden sets it to false. The refresh command
        // is tried in both cases and is gated only by CanExecute.
        comCmd.Com.IsRunnable = (Boolean)evtArgs.NewValue;
        if (comCmd.RelayCmdRefresh.CanExecute(null))
        {
          comCmd.RelayCmdRefresh.Execute(null);
        }
      }
    }

    #endregion
  }
}
