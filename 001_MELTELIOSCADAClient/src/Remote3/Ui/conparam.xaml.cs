using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui;

/// <summary>
/// Interaction logic for conParam.xaml
/// </summary>
public partial class conParam : StackPanel
{
    /// <summary>
    /// Builds the parameter panel from its markup.
    /// </summary>
    public conParam()
    {
        InitializeComponent();
    }
}
