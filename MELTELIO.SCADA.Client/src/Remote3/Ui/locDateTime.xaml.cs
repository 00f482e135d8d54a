/*
 * Grid whose content is defined in XAML; the constructor only loads that markup.
 */
using System.Windows.Controls;
using System.Windows;
using Telerik.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
  public partial class locDateTime : Grid
  {
    #region CTORsDTORs

    public locDateTime()
    {
      this.InitializeComponent();
    }

    #endregion
  }
}
