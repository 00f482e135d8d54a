using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3
{
  /// <summary>
  /// Einzelnes Element eines Blocks.
  /// </summary>
  public partial class item : Grid
  {
    /// <summary>
    /// DependencyProperty <see cref="Label"/>.
    /// </summary>
    public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(object), typeof(item));

    /// <summary>
    /// DependencyProperty <see cref="Value"/>.
    /// </summary>
    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(string), typeof(item),
      new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    /// <summary>
    /// DependencyProperty <see cref="Unit"/>.
    /// </summary>
    public static readonly DependencyProperty UnitProperty = DependencyProperty.Register("Unit", typeof(object), typeof(item));

    /// <summary>
    /// Konstruktor.
    /// </summary>
    public item() => InitializeComponent();

    /// <summary>
    /// Anzuzeigendes Ziel.
    /// </summary>
    public object Label
    {
      // Label and Unit are typed object, so they accept text or any displayable content.
      get { return GetValue(LabelProperty); }
      set { SetValue(LabelProperty, value); }
    }

    /// <summary>
    /// Anzuzeigender Wert.
    /// </summary>
    public string Value
    {
      // Value is registered with BindsTwoWayByDefault, so a binding writes edits back to its
      // source without Mode=TwoWay. Label and Unit do not do this.
      get { return (string)GetValue(ValueProperty); }
      set { SetValue(ValueProperty, value); }
    }

    /// <summary>
    /// Anzuzeigende Einheit.
    /// </summary>
    public object Unit
    {
      get { return GetValue(UnitProperty); }
      set { SetValue(UnitProperty, value); }
    }
  }
}
