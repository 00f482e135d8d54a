/*
 * A tab control for locations whose content and behaviour come from its markup; the constructor
 * only loads that markup.
 */
#region USING

using MELTELIO.SCADA.Client.Remote3.Data;
using System.Windows;
using System.Windows.Controls;

#endregion

namespace MELTELIO.SCADA.Client.Remote3
{
  public partial class contLocs : System.Windows.Controls.TabControl
  {
    #region CONSTRUCTOR
 
    public contLocs()
    {
      this.InitializeComponent();
    }

    #endregion
  }
}
