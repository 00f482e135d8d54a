using System.Windows;
using System.Windows.Controls;
using MELTELIO.SCADA.Client.Remote3.Data;

namespace MELTELIO.SCADA.Client.Remote3.Ui {
/// <summary>
/// Interaction logic for itemOrder.xaml
/// </summary>
public partial class itemOrder : Grid
{
  #region Constructors
  public itemOrder()
  {
    // This loads the grid layout declared in the XAML.
    InitializeComponent();
  }
  #endregion
}
} // namespace
