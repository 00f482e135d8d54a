/*
 * Grid whose content comes from XAML, loaded by InitializeComponent alone.
 */
using System.Windows.Controls;
using System.Windows;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
  public partial class locDis : Grid
  {
    #region CTORsDTORs

    public locDis()
    {
      this.InitializeComponent();
    }

    #endregion
  }
}
