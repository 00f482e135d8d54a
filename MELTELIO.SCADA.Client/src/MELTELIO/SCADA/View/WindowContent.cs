using System.Windows;

namespace MELTELIO.SCADA.View
{
    /// <summary>
    /// A window of its own for a view model: its Content is the view model, shown through the data
    /// template of its type in the application resources. Closes with the main window.
    /// </summary>
    public class WindowContent : Window
    {
        public WindowContent()
        {
            Window windowMain = Application.Current?.MainWindow;

            if (windowMain != null && windowMain != this && windowMain.IsVisible)
            {
                Owner = windowMain;
            }
        }
    }
}
