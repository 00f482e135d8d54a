using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui {
/// <summary>
/// Interaction logic for HistorySessionSsh.xaml
/// </summary>
public partial class HistorySessionSsh : Grid
{
  #region Constructors
  public HistorySessionSsh()
  {
    // This loads the grid layout that the XAML declares.
    InitializeComponent();
  }
  #endregion
}
} // namespace
