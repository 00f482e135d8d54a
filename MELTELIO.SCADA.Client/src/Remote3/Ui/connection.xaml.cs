using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui;

/// <summary>
/// Interaction logic for Connection.xaml
/// </summary>
public partial class Connection : Grid
{
    /// <summary>
    /// Builds the connection view from its markup.
    /// </summary>
    public Connection()
    {
        InitializeComponent();
    }
}
