/*
 * Keeps the event grid sorted by the wEvtMain member. A change notification on the grid's
 * ItemsSource re-applies that sort each time a new source is bound.
 */
namespace MELTELIO.SCADA.Client.Remote3;

using System;
using System.ComponentModel;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

/// <summary>Darstellung der Statusereignisse.</summary>
public partial class EvtStatPlMultiple : DockPanel
{
  /// <summary>Konstruktor.</summary>
  public EvtStatPlMultiple()
  {
    // The component must be initialised first, because GdVw only exists after this call.
    this.InitializeComponent();
    DependencyPropertyDescriptor.FromProperty(RadGridView.ItemsSourceProperty, typeof(RadGridView)).AddValueChanged(this.GdVw, this.ItemsSourceChanged);
  }

  /// <summary>ItemsSource hat sich geändert.</summary>
  /// <param name="sender">Event-Sender.</param>
  /// <param name="evtArgs">Event-Argumente.</param>
  private void ItemsSourceChanged(object sender, EventArgs evtArgs)
  {
    // The old descriptors are cleared first, so sorts do not pile up across source changes and
    // only wEvtMain remains.
    this.GdVw.SortDescriptors.Clear();
    this.GdVw.SortDescriptors.Add(new SortDescriptor() { Member = "wEvtMain" });
  }
}
