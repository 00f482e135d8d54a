/*
 * Code-behind for a location terminal tab control; it only loads the control's XAML content.
 */
using MELTELIO.SCADA.Client.Protocol;
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui;

/// <summary>
/// Interaction logic for contLocTerminal.xaml
/// </summary>
public partial class ContLocTerminal : TabControl
{
    public ContLocTerminal()
    {
        InitializeComponent();
    }
}
