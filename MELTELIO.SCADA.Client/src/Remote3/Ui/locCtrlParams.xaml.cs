/*
 * StackPanel whose layout lives in its XAML; the constructor only loads that markup.
 */
using System.Windows.Controls;
using System.Windows;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
  public partial class locCtrlParams : StackPanel
  {
    #region CTORsDTORs

    public locCtrlParams()
    {
      this.InitializeComponent();
    }

    #endregion
  }
}
