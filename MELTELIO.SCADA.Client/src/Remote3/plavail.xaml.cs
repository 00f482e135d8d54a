/*
 * Shows current and past availability status. The constructor adapts the current-status grid after
 * the markup has loaded.
 */
namespace MELTELIO.SCADA.Client.Remote3;

using System.Windows.Controls;
using Telerik.Windows.Controls;

/// <summary>Aktueller und zurückliegender Verfügbarkeitssstatus.</summary>
public partial class plAvail : Grid
{
  /// <summary>Konstruktor.</summary>
  public plAvail()
  {
    this.InitializeComponent();
    // Detaching this handler stops the grid's own data-context handling from running for this
    // grid.
    this.GdVwCurr.DataContextChanged -= this.GdVwCurr.GdVwDataContextChanged;
    GridViewDataColumn gdVwDataColumn = (this.GdVwCurr.Columns["Time"] as GridViewDataColumn)!;
    gdVwDataColumn.Header = (System.Windows.Application.Current as applicationRemote)!.DataApp.GetTransl("Since");
    // "d" is the short date pattern, so the time column shows only the date.
    gdVwDataColumn.DataFormatString = "d";
  }
}
