using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui {
/// <summary>
/// Interaction logic for ipAddress.xaml
/// </summary>
public partial class ipAddress : Grid
{
  #region Constructors
  public ipAddress()
  {
    // This loads the grid layout that the XAML declares.
    InitializeComponent();
  }
  #endregion
}
} // namespace
