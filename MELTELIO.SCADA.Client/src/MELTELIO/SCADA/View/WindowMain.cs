using System.Windows;

namespace MELTELIO.SCADA.View
{
    /// <summary>
    /// Base of the application's main window; it becomes the application's MainWindow when
    /// created.
    /// </summary>
    public class WindowMain : Window
    {
    }
}
