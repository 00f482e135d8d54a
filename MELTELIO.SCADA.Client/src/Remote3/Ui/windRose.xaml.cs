/*
 * Canvas that loads its XAML layout and exposes a WindDir double dependency property, so markup
 * can bind a wind direction to it.
 */
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaktionslogik für windRose.xaml
    /// </summary>
    public partial class windRose : Canvas
    {
        #region Deplendency properties

        /// <summary>
        /// Registered without metadata, so the default is 0 and there is no change callback; the
        /// class itself does nothing when the value changes.
        /// </summary>
        public static readonly DependencyProperty WindDirProperty =
            DependencyProperty.Register("WindDir", typeof(double), typeof(windRose));

        #endregion Deplendency properties

        #region Constructor

        public windRose()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Properties

        public double WindDir
        {
            get { return (double)GetValue(WindDirProperty); }
            set { SetValue(WindDirProperty, value); }
        }

        #endregion Properties
    }
}
