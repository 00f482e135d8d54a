using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Client.Remote3.Ui;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
  public partial class contPl : TabControl
  {
    #region CONSTRUCTOR

    public contPl()
    {
      this.InitializeComponent();
    }

    #endregion

    #region EVENTHANDLER

    /// <summary>
    /// Moves the live channel polling flag from the old plant to the new one. The old plant is then
    /// always stopped.
    /// </summary>
    private void PlantDataContextChanged(System.Object sender, DependencyPropertyChangedEventArgs evtArgs)
    {
      dataApp appData = (System.Windows.Application.Current as applicationRemote).DataApp;
      // If the object type changes, the selected live chart channel is cleared. Otherwise the
      // channels are reset.
      if (evtArgs.OldValue != null && evtArgs.NewValue != null && evtArgs.OldValue.GetType() != evtArgs.NewValue.GetType())
      {
        appData.MgmtCfgLiveCh.CfgChartLiveChSel = null;
      }
      else
      {
        appData.MgmtCfgLiveCh.ResetChannels();
      }
      if (evtArgs.OldValue is plant)
      {
        plant plOld = evtArgs.OldValue as plant;
        if (evtArgs.NewValue is plant)
        {
          plant plNew = evtArgs.NewValue as plant;
          plNew.BusComDatNrLvChls.IsRunnable = plOld.BusComDatNrLvChls.IsRunnable;
          // The new plant is queued only if it should run and its communication is waiting, so it
          // is not queued twice.
          if (plNew.BusComDatNrLvChls.IsRunnable && plNew.BusComDatNrLvChls.StateCom == MELTELIO.SCADA.Client.Protocol.Com.State.bReady)
          {
            plNew.SessionCtrl.EnqueueComInstance(plNew.BusComDatNrLvChls);
          }
        }
        plOld.BusComDatNrLvChls.IsRunnable = false;
      }
    }

    /// <summary>
    /// Polls live channels only while the tab is visible. The Tag must hold the plant.
    /// </summary>
    private void LiveChlsIsVisibleChanged(System.Object sender, DependencyPropertyChangedEventArgs evtArgs)
    {
      if ((sender as FrameworkElement).Tag is plant)
      {
        plant pl = (sender as FrameworkElement).Tag as plant;
        pl.BusComDatNrLvChls.IsRunnable = (Boolean)evtArgs.NewValue;
        if (pl.BusComDatNrLvChls.IsRunnable && pl.BusComDatNrLvChls.StateCom == MELTELIO.SCADA.Client.Protocol.Com.State.bReady)
        {
          pl.SessionCtrl.EnqueueComInstance(pl.BusComDatNrLvChls);
        }
      }
    }

    /// <summary>
    /// Reads the trigger log events of the plant while the tab is shown, again for each plant shown.
    /// </summary>
    private async void TriggerLogIsVisibleChanged(System.Object sender, DependencyPropertyChangedEventArgs evtArgs)
    {
      if ((sender as FrameworkElement).IsVisible && (sender as FrameworkElement).DataContext is plant pl)
      {
        await (System.Windows.Application.Current as applicationRemote).DataApp.MgmtTriggerLog.ReadDeviceEventsTrigLogAsync(pl);
      }
    }

    /// <summary>
    /// Reads the event statistic of the plant while the tab is shown, again for each plant shown.
    /// </summary>
    private async void EvtStatIsVisibleChanged(System.Object sender, DependencyPropertyChangedEventArgs evtArgs)
    {
      if ((sender as FrameworkElement).IsVisible && (sender as FrameworkElement).DataContext is plant pl)
      {
        await pl.ReadEventStatisticsAsync();
      }
    }

    /// <summary>
    /// Reads the status and information events of the plant with their additional values while the
    /// tab is shown, again for each plant shown.
    /// </summary>
    private async void StatusInfoAdditionalDataIsVisibleChanged(System.Object sender, DependencyPropertyChangedEventArgs evtArgs)
    {
      if ((sender as FrameworkElement).IsVisible && (sender as FrameworkElement).DataContext is plant pl)
      {
        await pl.ReadStatusInfoAdditionalDatesAsync();
      }
    }

    /// <summary>
    /// Opens a modeless remote display window of the shown plant with the main window as owner. Its
    /// title follows the plant serial number.
    /// </summary>
    private void ButtonRmDisplClick(System.Object sender, RoutedEventArgs eventArgs)
    {
      ViewModel.remoteDisplay modelDispale = (System.Windows.Application.Current as applicationRemote).DataApp.RemoteDisplay;
      modelDispale.Plant = this.DataContext as plant;
      modelDispale.IsShownWindow = true;

      Window wdwDispl = new Window()
      {
        DataContext = modelDispale,
        Owner = System.Windows.Application.Current.MainWindow,
        SizeToContent = SizeToContent.WidthAndHeight ,
        WindowStartupLocation = WindowStartupLocation.CenterOwner,
        Content = new plRemoteDisplay(),
        ShowInTaskbar = false
      };
      wdwDispl.SetBinding(Window.TitleProperty, new Binding("Plant.PlantCfg.SerialNumber"));
      wdwDispl.Closed += WindowClosed;
      wdwDispl.Show();
    }

    /// <summary>
    /// On close, remote control polling keeps running only if the display is still selected and the
    /// plant is selected.
    /// </summary>
    void WindowClosed(object sender, System.EventArgs eventArgs)
    {
      dataApp appData = (System.Windows.Application.Current as applicationRemote).DataApp;
      appData.RemoteDisplay.Plant.RemoteCtrDatNr.IsRunnable = appData.IsSelectedRmDispl && appData.RemoteDisplay.Plant.IsSelected;
      appData.RemoteDisplay.IsShownWindow = false;
    }

    #endregion
  }
}
