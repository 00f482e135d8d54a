/*
 * Ties a plant type's background reads to what the tab shows. When the data context moves from one
 * plType to another, the new type takes over the running flags of the state command and the config
 * description, and each is started if it can run; the old type's reads, PlantVersActual included,
 * are then stopped. Temperature reads get the same hand-over for plTypeWec. The visibility
 * handlers set these flags from the view and enqueue a read on the location's session only when it
 * is in the bReady state.
 */
using MELTELIO.SCADA.Client.Remote3.Data;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3
{
  public partial class contPlType : TabControl
  {
    #region CONSTRUCTOR

    public contPlType()
    {
      this.InitializeComponent();
    }

    #endregion 

    #region EVENTHANDLER

    private void PlTypeDataContextChanged(System.Object sender, DependencyPropertyChangedEventArgs evtArgs)
    {
      if (evtArgs.OldValue is plType)
      {
        plType plTyp = evtArgs.OldValue as plType;
        if (evtArgs.NewValue is plType)
        {
          plType plTypNew = evtArgs.NewValue as plType;
          plTypNew.ComCmdPlantStateCal.Com.IsRunnable = plTyp.ComCmdPlantStateCal.Com.IsRunnable;
          plTypNew.objPlantCfgDesc.IsRunnable = plTyp.objPlantCfgDesc.IsRunnable;
          if (plTypNew.ComCmdPlantStateCal.RelayCmdRefresh.CanExecute(null))
          {
            plTypNew.ComCmdPlantStateCal.RelayCmdRefresh.Execute(null);
          }
          // A read is enqueued only if it is running and in the bReady state; in any other state
          // it is not queued here.
          if (plTypNew.objPlantCfgDesc.IsRunnable && plTypNew.objPlantCfgDesc.StateCom == MELTELIO.SCADA.Client.Protocol.Com.State.bReady)
          {
            plTypNew.Location.SessionCtrl.EnqueueComInstance(plTypNew.objPlantCfgDesc);
          }
        }
        // These flags are cleared after the copy above, so the new type has already taken the old
        // values.
        plTyp.ComCmdPlantStateCal.Com.IsRunnable = false;
        // PlantVersActual is stopped here but not passed to the new type.
        plTyp.PlantVersActual.IsRunnable = false;
        plTyp.objPlantCfgDesc.IsRunnable = false;
      }
      // This is a separate check, not an else, so an object that passes both checks gets both
      // hand-overs.
      if (evtArgs.OldValue is plTypeWec)
      {
        plTypeWec plTypWec = evtArgs.OldValue as plTypeWec;
        if (evtArgs.NewValue is plTypeWec)
        {
          plTypeWec plTypWecNew = evtArgs.NewValue as plTypeWec;
          plTypWecNew.BusComDatNrTemps.IsRunnable = plTypWec.BusComDatNrTemps.IsRunnable;
          if (plTypWecNew.BusComDatNrTemps.IsRunnable && plTypWecNew.BusComDatNrTemps.StateCom == MELTELIO.SCADA.Client.Protocol.Com.State.bReady)
          {
            plTypWecNew.Location.SessionCtrl.EnqueueComInstance(plTypWecNew.BusComDatNrTemps);
          }
        }
        plTypWec.BusComDatNrTemps.IsRunnable = false;
      }
    }

    private void EvtStatIsVisibleChanged(System.Object sender, DependencyPropertyChangedEventArgs evtArgs)
    {
      if ((sender as FrameworkElement).Tag is plType)
      {
        plType plTyp = (sender as FrameworkElement).Tag as plType;
        // The refresh is tried whether the view is shown or hidden and is gated only by
        // CanExecute.
        plTyp.ComCmdPlantStateCal.Com.IsRunnable = (Boolean)evtArgs.NewValue;
        if (plTyp.ComCmdPlantStateCal.RelayCmdRefresh.CanExecute(null))
        {
          plTyp.ComCmdPlantStateCal.RelayCmdRefresh.Execute(null);
        }
      }
    }

    private void CfgsIsVisibleChanged(System.Object sender, DependencyPropertyChangedEventArgs evtArgs)
    {
      if ((sender as FrameworkElement).Tag is plType)
      {
        MELTELIO.SCADA.Client.Protocol.PlantCfgDesc cfgDesc = ((sender as FrameworkElement).Tag as plType).objPlantCfgDesc;
        // The flag follows visibility, and the read is enqueued only when it is shown and ready.
        cfgDesc.IsRunnable = (Boolean)evtArgs.NewValue;
        if (cfgDesc.IsRunnable && cfgDesc.StateCom == MELTELIO.SCADA.Client.Protocol.Com.State.bReady)
        {
          ((sender as FrameworkElement).Tag as plType).Location.SessionCtrl.EnqueueComInstance(cfgDesc);
        }
      }
    }

    private void LvTmpsIsVisibleChanged(System.Object sender, DependencyPropertyChangedEventArgs evtArgs)
    {
      if ((sender as FrameworkElement).Tag is plTypeWec)
      {
        MELTELIO.SCADA.Client.Protocol.BusComDatNr temps = ((sender as FrameworkElement).Tag as plTypeWec).BusComDatNrTemps;
        // NewValue of IsVisibleChanged is the boxed new visibility flag.
        temps.IsRunnable = (Boolean)evtArgs.NewValue;
        if (temps.IsRunnable && temps.StateCom == MELTELIO.SCADA.Client.Protocol.Com.State.bReady)
        {
          ((sender as FrameworkElement).Tag as plType).Location.SessionCtrl.EnqueueComInstance(temps);
        }
      }
    }
    
    #endregion
  }
}
