/*
 * Code-behind for a WrapPanel whose content is defined in XAML.
 */
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class rtuCtrlIfParam
      : WrapPanel
    {
        public rtuCtrlIfParam()
        {
            InitializeComponent();
        }
    }
}
