namespace MELTELIO.SCADA.Client.Remote3;

using System.Windows.Controls;

/// <summary>Ortsbus und Amsprechzustand anzeigen.</summary>
public partial class locBus : Grid
{
  /// <summary>Konstruktor.</summary>
  public locBus() => this.InitializeComponent();
}
