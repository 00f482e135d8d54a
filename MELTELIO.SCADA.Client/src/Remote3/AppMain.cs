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
      // Text boxes that set their source as typed (the parameter edits) keep the text typed; the
      // value read back after each key ("1" for "1.", "00:00" for "0") does not replace it.
      FrameworkCompatibilityPreferences.KeepTextBoxDisplaySynchronizedWithTextProperty = false;
      System.Windows.SplashScreen splashScreen = new System.Windows.SplashScreen("Resource/logo_word.png");
      // Passing true makes the splash close by itself once the application has started.
      splashScreen.Show(true);
      applicationRemote app = new applicationRemote();
      app.Run();
    }
  }
}
