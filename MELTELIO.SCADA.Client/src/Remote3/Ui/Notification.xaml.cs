/*
 * Grid panel with no logic of its own; InitializeComponent in the constructor builds its content
 * from the matching XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for Notification.xaml
    /// </summary>
    public partial class Notification : Grid
    {
        #region constructor
        public Notification()
        {
            InitializeComponent();
        }
        #endregion
    }
}
