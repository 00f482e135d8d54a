namespace MELTELIO.SCADA.Client.Remote3;

using System.Windows;
using System.Windows.Controls;

/// <summary>Darstellung der Statusereignisse.</summary>
public partial class EvtStatPlSingle : DockPanel
{
  /// <summary>Konstruktor.</summary>
  public EvtStatPlSingle() => this.InitializeComponent();

  /// <summary>Liest die Statistik der Anlage für Art und Datum der Auswahl ihres Anlagentyps.</summary>
  private async void ButtonReadClick(object sender, RoutedEventArgs evtArgs)
  {
    if (this.DataContext is plant pl)
    {
      await pl.ReadEventStatisticsAsync();
    }
  }
}
