/*
 * A tab control for plant groups that has no code behaviour beyond loading its markup.
 */
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3
{
  public partial class contPlGroup : TabControl
  {
    #region CONSTRUCTOR

    public contPlGroup()
    {
      this.InitializeComponent();
    }

    #endregion
  }
}
