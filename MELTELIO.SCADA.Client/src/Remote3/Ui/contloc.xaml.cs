/*
 * A tab control for a LocationScada that switches its four polling communication objects (state,
 * value, para, para2) on and off. When the DataContext moves to another location, the IsRunnable
 * flags carry over. Instances of the new location that are runnable and in bReady are enqueued on
 * its session control, and the old location's instances are stopped. When a control tagged with a
 * location changes visibility, its instances follow the new visibility.
 */
using MELTELIO.SCADA.Client.Protocol;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui;

/// <summary>
/// Interaction logic for contLoc.xaml
/// </summary>
public partial class contLoc : TabControl
{
    public contLoc()
    {
        InitializeComponent();
    }

    private void LocDataContextChanged(object sender, DependencyPropertyChangedEventArgs evtArgs)
    {
        // Nothing happens on the first assignment, when the old value is not a location.
        if (evtArgs.OldValue is LocationScada itLocationRemote2Old)
        {
            if (evtArgs.NewValue is LocationScada itLocationRemote2New)
            {
                // The flags are copied before the checks below, so the new location's instances
                // are enqueued according to the carried-over state.
                itLocationRemote2New.CtrFarmGetSate.IsRunnable = itLocationRemote2Old.CtrFarmGetSate.IsRunnable;
                itLocationRemote2New.CtrFarmGetValue.IsRunnable = itLocationRemote2Old.CtrFarmGetValue.IsRunnable;
                itLocationRemote2New.CtrFarmGetPara.IsRunnable = itLocationRemote2Old.CtrFarmGetPara.IsRunnable;
                itLocationRemote2New.CtrFarmGetPara2.IsRunnable = itLocationRemote2Old.CtrFarmGetPara2.IsRunnable;
                // Only runnable instances in bReady are enqueued; instances in any other state are
                // left as they are.
                if (itLocationRemote2New.CtrFarmGetSate.IsRunnable && itLocationRemote2New.CtrFarmGetSate.StateCom == Com.State.bReady)
                    itLocationRemote2New.SessionCtrl.EnqueueComInstance(itLocationRemote2New.CtrFarmGetSate);
                if (itLocationRemote2New.CtrFarmGetValue.IsRunnable && itLocationRemote2New.CtrFarmGetValue.StateCom == Com.State.bReady)
                    itLocationRemote2New.SessionCtrl.EnqueueComInstance(itLocationRemote2New.CtrFarmGetValue);
                if (itLocationRemote2New.CtrFarmGetPara.IsRunnable && itLocationRemote2New.CtrFarmGetPara.StateCom == Com.State.bReady)
                    itLocationRemote2New.SessionCtrl.EnqueueComInstance(itLocationRemote2New.CtrFarmGetPara);
                if (itLocationRemote2New.CtrFarmGetPara2.IsRunnable && itLocationRemote2New.CtrFarmGetPara2.StateCom == Com.State.bReady)
                    itLocationRemote2New.SessionCtrl.EnqueueComInstance(itLocationRemote2New.CtrFarmGetPara2);
            }

            // The old location is stopped even when the new DataContext is not a location, for
            // example null.
            itLocationRemote2Old.CtrFarmGetSate.IsRunnable = false;
            itLocationRemote2Old.CtrFarmGetValue.IsRunnable = false;
            itLocationRemote2Old.CtrFarmGetPara.IsRunnable = false;
            itLocationRemote2Old.CtrFarmGetPara2.IsRunnable = false;
        }
    }

    private void CtrlIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs evtArgs)
    {
        // The location is read from the sender's Tag, not from its DataContext.
        if (((FrameworkElement)sender).Tag is LocationScada itLocationRemote)
        {
            CtrFarmGetSate itCtrFarmGetState = itLocationRemote.CtrFarmGetSate;
            // NewValue of IsVisibleChanged is a Boolean, so hiding the control clears IsRunnable
            // and showing it sets it again.
            itCtrFarmGetState.IsRunnable = (Boolean)evtArgs.NewValue;
            if (itCtrFarmGetState.IsRunnable && itCtrFarmGetState.StateCom == Com.State.bReady)
                (((FrameworkElement)sender).Tag as LocationScada).SessionCtrl.EnqueueComInstance(itCtrFarmGetState);

            CtrFarmGetValue itConCtrFarmGetValue = itLocationRemote.CtrFarmGetValue;
            itConCtrFarmGetValue.IsRunnable = (Boolean)evtArgs.NewValue;
            if (itConCtrFarmGetValue.IsRunnable && itConCtrFarmGetValue.StateCom == Com.State.bReady)
                (((FrameworkElement)sender).Tag as LocationScada).SessionCtrl.EnqueueComInstance(itConCtrFarmGetValue);

            CtrFarmGetPara itCtrFarmGetPara = itLocationRemote.CtrFarmGetPara;
            itCtrFarmGetPara.IsRunnable = (Boolean)evtArgs.NewValue;
            if (itCtrFarmGetPara.IsRunnable && itCtrFarmGetPara.StateCom == Com.State.bReady)
                (((FrameworkElement)sender).Tag as LocationScada).SessionCtrl.EnqueueComInstance(itCtrFarmGetPara);

            CtrFarmGetPara2 itCtrFarmGetPara2 = itLocationRemote.CtrFarmGetPara2;
            // Para2 only gets its flag here; unlike in LocDataContextChanged, this handler does
            // not enqueue it.
            itCtrFarmGetPara2.IsRunnable = (Boolean)evtArgs.NewValue;
        }
    }
}
