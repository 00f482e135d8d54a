/*
 * Code-behind for a column chooser control panel item; it only loads the item's XAML content.
 */
using Telerik.Charting;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace MELTELIO.SCADA.Client.Remote3.Ui;

/// <summary>
/// Interaction logic for CtrlPanelItemColumnChooser.xaml
/// </summary>
public partial class CtrlPanelItemColumnChooser : ControlPanelItem
{
    public CtrlPanelItemColumnChooser()
    {
        InitializeComponent();
    }
}
