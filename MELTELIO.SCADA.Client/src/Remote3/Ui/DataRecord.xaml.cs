using MELTELIO.SCADA.Client.Remote3.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui;

/// <summary>
/// Interaction logic for DataRecord.xaml
/// </summary>
public partial class DataRecord : WrapPanel
{
    /// <summary>
    /// Builds the record panel from its markup.
    /// </summary>
    public DataRecord()
    {
        InitializeComponent();
    }
}
