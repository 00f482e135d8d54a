namespace MELTELIO.SCADA.Client.Remote3;

using System.Windows.Controls;

/// <summary>Kontrollielemente eines Geräts oder Netzwerks anzeigen.</summary>
public partial class locCtrl : Grid
{
  /// <summary>Konstruktor.</summary>
  public locCtrl() => this.InitializeComponent();
}
