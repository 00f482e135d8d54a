/*
 * Hosts a chart element named Chart in a DockPanel and forwards menu item check and uncheck events
 * to it, so menu handlers wired to this panel reach the chart.
 */
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui {
/// <summary>
/// Interaction logic for GroupCharCurveChart.xaml
/// </summary>
public partial class GroupCharCurveChart : DockPanel
{
  #region Constructors
  public GroupCharCurveChart()
  {
    InitializeComponent();
  }
  #endregion

  /****************************************************************************/
  /***                         Event handlers                               ***/
  /****************************************************************************/
  #region Event handlers
  //------------------------------------------------------------------
  public void MenuItemChecked(object sender, RoutedEventArgs evtArgs)
  {
    // Sender and arguments pass on unchanged to Chart's own handler.
    Chart.MenuItemChecked(sender, evtArgs);
  }

  //------------------------------------------------------------------
  public void MenuItemUnchecked(object sender, RoutedEventArgs evtArgs)
  {
    // Same forwarding for unchecking, to Chart's MenuItemUnchecked.
    Chart.MenuItemUnchecked(sender, evtArgs);
  }
  #endregion
}
} // namespace
