/*
 * Chart LinearAxis that reacts to a mouse double-click on the axis by opening a RadWindow confirm
 * dialog, owned by the application's main window, with fixed header and content text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.ChartView;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
  public class LinearAxisExtension : LinearAxis
  {
    #region CTORsDTORs

    public LinearAxisExtension() : base()
    {
      this.MouseDoubleClick += MouseDoubleClickLinearAxisExtension;
    }

    #endregion

    private void MouseDoubleClickLinearAxisExtension(System.Object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      Telerik.Windows.Controls.RadWindow.Confirm(new Telerik.Windows.Controls.DialogParameters()
      {
        Owner = System.Windows.Application.Current.MainWindow,
        Header = "Todo",
        Content = "Todo"
      });
    }
  }
}
