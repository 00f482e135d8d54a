namespace MELTELIO.SCADA.Client.Remote3;

using System.Windows.Controls;

/// <summary>Darstellung der Statusereignisse.</summary>
public partial class EvtStatPlSingle : DockPanel
{
  /// <summary>Konstruktor.</summary>
  public EvtStatPlSingle() => this.InitializeComponent();
}
