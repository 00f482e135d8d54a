/*
 * Makes the Time column's display format follow the interval of the shown availability history by
 * rebinding its DataFormatString whenever the grid's data context changes.
 */
using Telerik.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui {
/// <summary>
/// Interaction logic for GridViewAvail.xaml
/// </summary>
public partial class gridViewAvail : GridView
{
  #region Constructors
  public gridViewAvail()
  {
    InitializeComponent();
  }
  #endregion

  /****************************************************************************/
  public void GdVwDataContextChanged(object sender,
                                     System.Windows.DependencyPropertyChangedEventArgs
                                     depPropChgdEvtChgd)
  {
    var rGdVwAvail = sender as Telerik.Windows.Controls.RadGridView;
    var columnTime = rGdVwAvail.Columns["Time"] as GridViewDataColumn;

    // With no explicit source, ReqAvailsHistInterval is read from the data context and
    // FormatIntervalConv turns the interval into a format string; each call replaces the previous
    // binding.
    var bindingTime = new System.Windows.Data.Binding("ReqAvailsHistInterval")
    {
      Converter = System.Windows.Application.Current.Resources["FormatIntervalConv"]
                  as formatIntervalConv
    };
    columnTime.SetBinding(GridViewBoundColumnBase.DataFormatStringProperty, bindingTime);
  }
}
} // namespace
