/*
 * A Grid-based control that exposes a caption and an image source as dependency properties, so
 * that XAML can bind the text and icon its markup shows.
 */
namespace MELTELIO.SCADA.Client.Remote3;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

/// <summary>Icon und Text.</summary>
public partial class iconText : Grid
{
  /// <summary>DependencyProperty <see cref="Text"/>.</summary>
  public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(iconText));
  /// <summary>DependencyProperty <see cref="ImgSrc"/>.</summary>
  public static readonly DependencyProperty ImgSrcProperty = DependencyProperty.Register("ImgSrc", typeof(ImageSource), typeof(iconText));

  /// <summary>Konstruktor.</summary>
  public iconText() => this.InitializeComponent();

  /// <summary>Anzuzeigender Text.</summary>
  public string Text
  {
    // The property is registered without a default, so this returns null until it is set or bound.
    get => (string)this.GetValue(iconText.TextProperty);
    set => this.SetValue(iconText.TextProperty, value);
  }

  /// <summary>Anzuzeigendes Icon.</summary>
  public ImageSource ImgSrc
  {
    // Likewise, this is null until an image source is assigned.
    get => (ImageSource)this.GetValue(iconText.ImgSrcProperty);
    set => this.SetValue(iconText.ImgSrcProperty, value);
  }
}
