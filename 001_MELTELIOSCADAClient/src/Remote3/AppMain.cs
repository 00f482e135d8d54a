using System.Windows;

namespace MELTELIO.SCADA.Client.Remote3
{
  public static class AppMain
  {
    /// <summary>
    /// WPF requires the UI thread to be single-threaded apartment.
    /// </summary>
    [System.STAThread]
    public static void Main()
    {
      System.Windows.SplashScreen splashScreen = new System.Windows.SplashScreen("Resource/logo_word.png");
      // Passing true makes the splash close by itself once the application has started.
      splashScreen.Show(true);
      applicationRemote app = new applicationRemote();
      app.Run();
    }
  }
}
