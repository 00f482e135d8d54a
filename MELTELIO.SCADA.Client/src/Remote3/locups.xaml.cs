namespace MELTELIO.SCADA.Client.Remote3;

using System.Windows.Controls;

/// <summary>USV anzeigen.</summary>
public partial class locUps : WrapPanel
{
  /// <summary>Konstruktor.</summary>
  public locUps() => this.InitializeComponent();
}
