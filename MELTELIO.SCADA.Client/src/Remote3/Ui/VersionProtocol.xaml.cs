/*
 * Grid-based view whose constructor only loads its XAML layout through InitializeComponent; it
 * adds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaktionslogik für VersionProtocol.xaml
    /// </summary>
    public partial class VersionProtocol : Grid
    {
        #region Constructor

        public VersionProtocol()
        {
            InitializeComponent();
        }

        #endregion Constructor
    }
}
