/*
 * A Grid with no markup of its own that exposes a cfgReport through a dependency property, so the
 * report configuration can be bound or styled from XAML.
 */
using MELTELIO.SCADA.Client.Remote3;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui;

/// <summary>
/// Interaction logic for dataLogs.xaml
/// </summary>
public class dataLogs : Grid
{
    /// <summary>
    /// The property is registered with no default and no change callback, so it stays null until
    /// set.
    /// </summary>
    public static readonly DependencyProperty CfgReportProperty = DependencyProperty.Register(nameof(CfgReport), typeof(cfgReport), typeof(dataLogs));

    public dataLogs()
    {
    }

    #region properties

    public cfgReport CfgReport
    {
        get => (cfgReport)GetValue(CfgReportProperty);
        set => SetValue(CfgReportProperty, value);
    }
    #endregion properties
}
