/*
 * An interval-duration selector that exposes the offered intervals and the chosen one as
 * dependency properties for its markup to bind to.
 */
namespace MELTELIO.SCADA.Client.Remote3;

using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using MELTELIO.SCADA.Commons.Enum;

/// <summary>Auswahl der Intervalldauer.</summary>
public partial class intervalSel : WrapPanel
{
  /// <summary>DependencyProperty <see cref="Intervals"/>.</summary>
  public static readonly DependencyProperty IntervalsProperty = DependencyProperty.Register("Intervals", typeof(IEnumerable<Interval>), typeof(intervalSel));
  /// <summary>DependencyProperty <see cref="SelInterval"/>.</summary>
  public static readonly DependencyProperty SelIntervalProperty = DependencyProperty.Register("SelInterval", typeof(Interval?), typeof(intervalSel));

  /// <summary>Konstruktor.</summary>
  public intervalSel() => this.InitializeComponent();

  /// <summary>Auswählbare Intervalle.</summary>
  public IEnumerable<Interval> Intervals
  {
    // Null until set, because the property is registered without a default value.
    get => (IEnumerable<Interval>)this.GetValue(intervalSel.IntervalsProperty);
    set => this.SetValue(intervalSel.IntervalsProperty, value);
  }

  /// <summary>Gewählte Intervalldauer.</summary>
  public Interval? SelInterval
  {
    // Null means nothing is chosen. The property is not registered to bind two-way by default, so
    // a binding that must receive the user's choice needs Mode=TwoWay.
    get => (Interval?)this.GetValue(intervalSel.SelIntervalProperty);
    set => this.SetValue(intervalSel.SelIntervalProperty, value);
  }
}
