namespace MELTELIO.SCADA.Client.Remote3;

using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

/// <summary>Auswahl der Statusereignisse.</summary>
public partial class evtStatSel : WrapPanel
{
  /// <summary>DependencyProperty <see cref="EvtStatTypes"/>.</summary>
  public static readonly DependencyProperty EvtStatTypesProperty = DependencyProperty.Register("EvtStatTypes", typeof(List<Protocol.ReqEvtStats.type>), typeof(evtStatSel));

  /// <summary>Konstruktor; bietet alle Typen von <see cref="Protocol.ReqEvtStats.type"/> an.</summary>
  public evtStatSel()
  {
    this.InitializeComponent();
    this.EvtStatTypes = new List<Protocol.ReqEvtStats.type>(System.Enum.GetValues<Protocol.ReqEvtStats.type>());
  }

  /// <summary>Verfügbare Statusereignistypen.</summary>
  public List<Protocol.ReqEvtStats.type> EvtStatTypes
  {
    // No default value is registered, so this stays null until it is set or bound.
    get => (List<Protocol.ReqEvtStats.type>)this.GetValue(evtStatSel.EvtStatTypesProperty);
    set => this.SetValue(evtStatSel.EvtStatTypesProperty, value);
  }

  /// <summary>Eventhandler für Auswahl verändert. Aber auch für Datum verändert.</summary>
  /// <param name="sender">Sender des Events.</param>
  /// <param name="evtArgs">Eventargs.</param>
  private void DatePickerComboBoxSelectionChanged(object sender, SelectionChangedEventArgs evtArgs)
  {
    Data.ComCommand? comCmdRefresh = null;
    // Only a plType DataContext supplies the refresh command. With any other DataContext, a
    // selection or date change triggers nothing.
    if(this.DataContext is plType plType)
    {
      comCmdRefresh = plType.ComCmdPlantStateCal;
    }

    // CanExecute is checked first, so a change never forces a refresh that the command currently
    // disallows.
    if((comCmdRefresh != null) && comCmdRefresh.RelayCmdRefresh.CanExecute(null))
    {
      comCmdRefresh.RelayCmdRefresh.Execute(null);
    }
  }
}
