using System.Windows;

namespace MELTELIO.SCADA.View
{
    /// <summary>
    /// The modal window of <see cref="ViewModel.Dialog"/>; its DataContext is the dialog.
    /// </summary>
    public partial class WindowDialog : Window
    {
        public WindowDialog()
        {
            InitializeComponent();
        }
    }
}
