using System.Windows;
using System.Windows.Controls;
using MELTELIO.SCADA.Client.Remote3.Data;

namespace MELTELIO.SCADA.Client.Remote3.Ui {
/// <summary>
/// Interaction logic for itemContent.xaml
/// </summary>
public partial class itemContent : TextBlock
{
  #region Constructors
  public itemContent()
  {
    // This loads the TextBlock content declared in the XAML.
    InitializeComponent();
  }
  #endregion
}
} // namespace
