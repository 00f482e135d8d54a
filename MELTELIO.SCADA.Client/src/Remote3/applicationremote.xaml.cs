/*
 * Runs the WPF application object. The constructor loads the XAML resources, lowers the default
 * animation frame rate and colours the Telerik Office2016 palette from those resources. Startup
 * starts the local cryptobox manager and wraps it in hardlock management, which calls back into
 * UpdateHardlock. It then builds and initialises dataApp, shows the main window bound to it and
 * asks for a login. Exit removes the locations and saves the UI settings. An unhandled dispatcher
 * exception is written to a log file before shutdown. CalculateIfaceLocs folds the samples of
 * visible locations into IfaceWecAggSample for binding.
 */
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Client.Remote3.Ui;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Commons;
using MELTELIO.SCADA.Commons.LogWrapper;
using MELTELIO.SCADA.Hardlock;
using MELTELIO.SCADA.Localization;
using MELTELIO.SCADA.Remote3;
using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.Util;
using ISO3166;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;
using Telerik.Windows.Controls.Office2016Palette;

namespace MELTELIO.SCADA.Client.Remote3
{
  public partial class applicationRemote : Application, INotifyPropertyChanged
  {
    /// <summary>
    /// Backing field for IfaceWecAggSample. It is null when no visible location has a sample.
    /// </summary>
    private AggregationWec ifaceWecAggSample;

    public applicationRemote()
    {
      Logger.LogWriter = new LogWriter(typeof (applicationRemote), false);
      // Must come before the palette lines, which read colour keys from the resources this loads.
      this.InitializeComponent();
      // Changes the default of DesiredFrameRate for all timelines to 30, so animations that set no
      // rate of their own draw at most 30 frames per second.
      Timeline.DesiredFrameRateProperty.OverrideMetadata(typeof (Timeline), new FrameworkPropertyMetadata()
      {
        DefaultValue = 30
      });
      Palette.MainColor = Colors.White;
      Palette.PrimaryColor = (Color) this.Resources["ColorLightGrey"];
      Palette.ComplementaryColor = (Color) this.Resources["ColorLightGrey"];
      Palette.PrimaryColor = (Color) this.Resources["ColorLightGrey"];
      Palette.AlternativeColor = (Color) this.Resources["ColorLightGrey"];
      Palette.BasicColor = (Color) this.Resources["ColorMeltelioGreen"];
      Palette.MarkerColor = Colors.Black;
      Palette.MarkerInvertedColor = Colors.White;
      Palette.IconColor = Colors.Black;
      Palette.ValidationColor = (Color) this.Resources["ColorMeltelioRed"];
      Palette.AccentColor = (Color) this.Resources["ColorMeltelioGreen"];
      Palette.AccentMouseOverColor = (Color) this.Resources["ColorMeltelioBrightGreen"];
      Palette.AccentPressedColor = (Color) this.Resources["ColorDarkGrey"];
      Palette.AccentFocusedColor = (Color) this.Resources["ColorMeltelioGreen"];
      Palette.MouseOverColor = (Color) this.Resources["ColorMediumGrey"];
      Palette.PressedColor = (Color) this.Resources["ColorDarkGrey"];
      Palette.SelectedColor = (Color) this.Resources["ColorMediumGrey"];
      Palette.ReadOnlyBackgroundColor = Colors.White;
      Palette.ReadOnlyBorderColor = (Color) this.Resources["ColorMediumGrey"];
      // The part after '#' names the font family inside the packed resource folder given by the
      // base URI.
      this.Resources["FontFamilyMonoSpace"] = new FontFamily(new Uri("pack://application:,,,/resource/"), "./#Lucida Console");
      Logger.LogWriter.Log(LogLevel.INFO, "Font is set");
    }

    public AggregationWec IfaceWecAggSample
    {
      get
      {
        return this.ifaceWecAggSample;
      }
      set
      {
        this.ifaceWecAggSample = value;
        this.OnPropertyChanged("IfaceWecAggSample");
      }
    }

    public dataApp DataApp { get; private set; }

    public IEnumerable<Tuple<uint, string>> Countries
    {
      get
      {
        // Parses NumericCode, so "276" becomes 276, and translates each name through DataApp.
        // DataApp must already be set by startup before this is read.
        return Country.List.Select<Country, Tuple<uint, string>>(item => new Tuple<uint, string>(uint.Parse(item.NumericCode), this.DataApp.GetTransl(item.Name)));
      }
    }

    /// <summary>
    /// Returns the bounding box of the positions. Example: (48, 9) and (52, 13) give north-east
    /// (52, 13) and south-west (48, 9). An empty list leaves both corners as Location.Empty.
    /// </summary>
    public LocationRect GetLocRect(List<GeoPos> geoPositions)
    {
      Telerik.Windows.Controls.Map.Location northEast = Telerik.Windows.Controls.Map.Location.Empty;
      Telerik.Windows.Controls.Map.Location southWest = Telerik.Windows.Controls.Map.Location.Empty;
      foreach (GeoPos geoPosition in geoPositions)
      {
        Telerik.Windows.Controls.Map.Location location = new Telerik.Windows.Controls.Map.Location(geoPosition.Latitude, geoPosition.Longitude);
        // The first position seeds both corners. Each later position only widens them.
        if (northEast.IsEmpty)
        {
          northEast = location;
        }
        else
        {
          northEast.Latitude = Math.Max(northEast.Latitude, location.Latitude);
          northEast.Longitude = Math.Max(northEast.Longitude, location.Longitude);
        }
        if (southWest.IsEmpty)
        {
          southWest = location;
        }
        else
        {
          southWest.Latitude = Math.Min(southWest.Latitude, location.Latitude);
          southWest.Longitude = Math.Min(southWest.Longitude, location.Longitude);
        }
      }
      return new LocationRect(northEast, southWest);
    }

    /// <summary>
    /// Takes its input from the items of the first content manager. Only LocationScada items that
    /// are visible and have a sample count.
    /// </summary>
    public void CalculateIfaceLocs()
    {
      AggregationWec aggregationWec = null;
      int cntLocations = 0;
      int cntWecsAvailable = 0;
      foreach (itemContent itemContent in this.DataApp.MgmtContent[0].ItemsContent)
      {
        LocationScada scada = itemContent as LocationScada;
        if (scada != null && scada.IfaceWecAggSample != null && scada.oIsVisible)
        {
          if (aggregationWec == null)
            aggregationWec = new AggregationWec();
          aggregationWec.PowerActiveSum += scada.IfaceWecAggSample.PowerActiveSum;
          aggregationWec.PowerReactiveSum += scada.IfaceWecAggSample.PowerReactiveSum;
          aggregationWec.SpeedWindAverage += scada.IfaceWecAggSample.SpeedWindAverage;
          aggregationWec.CntWecs += scada.IfaceWecAggSample.CntWecs;
          // Counts the available WECs per location and truncates each count: 10 WECs at 95 % give
          // 9.5, which becomes 9.
          cntWecsAvailable += (int) ((double) scada.IfaceWecAggSample.CntWecs * scada.IfaceWecAggSample.Availability / 100.0);
          ++cntLocations;
        }
      }
      if (aggregationWec != null)
      {
        // The result is the plain mean of the per-location averages, not weighted by WEC count.
        // Locations at 6 and 8 m/s give 7.
        aggregationWec.SpeedWindAverage /= (double) cntLocations;
        // Availability is recomputed from the summed counts: 9 available of 12 gives 75.
        aggregationWec.Availability = (double) cntWecsAvailable / (double) aggregationWec.CntWecs * 100.0;
      }
      // Going through the property raises PropertyChanged. Null is stored when no location
      // matched.
      this.IfaceWecAggSample = aggregationWec;
    }

    public virtual void OnPropertyChanged(string propName)
    {
      // The local copy keeps a handler that is removed between the check and the call from causing
      // a null call.
      PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if (propertyChanged == null)
        return;
      propertyChanged(this, new PropertyChangedEventArgs(propName));
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private void ApplicationStartup(object sender, StartupEventArgs evtArgs)
    {
      string errorMessage = null;
      // A failure to start only records a message and nulls the manager. The application goes on,
      // and the message is shown once the main window exists.
      QuareLor.CBIOS.ILocalCBManager localCbManager = ((QuareLor.IBellatra) new QuareLor.Bellatra()).CreateLocalCBManager();
      try
      {
        localCbManager.Start();
        if (!localCbManager.IsRunning)
        {
          errorMessage = "Start of local cryptobox manager failed. The service is not running.";
          localCbManager = (QuareLor.CBIOS.ILocalCBManager) null;
        }
      }
      catch (Exception ex)
      {
        errorMessage = "Start of local cryptobox manager failed: " + ex.Message;
        localCbManager = (QuareLor.CBIOS.ILocalCBManager) null;
      }
      // The callback lets hardlock changes reach UpdateHardlock, which reads DataApp. DataApp is
      // therefore assigned right after this line.
      IMgmtHardlock mgmtHardlock = (IMgmtHardlock) new MgmtHardlockDevice(1U, new Action<IHardlock>(this.UpdateHardlock), localCbManager);
      this.DataApp = new dataApp(mgmtHardlock);
      Logger.LogWriter.Log(LogLevel.INFO, "DataApp initialized");
      this.DataApp.Init();
      Logger.LogWriter.Log(LogLevel.INFO, "Init triggered");
      this.DataApp.ChartMgmt = new chartMgmt();
      Logger.LogWriter.Log(LogLevel.INFO, "ChartMgmt initialized");
      // Loads the saved live chart configurations when the command allows it. The check below then
      // makes sure that at least one, named "default", exists.
      if (this.DataApp.MgmtCfgLiveCh.CmdLoad.CanExecute(null))
        this.DataApp.MgmtCfgLiveCh.CmdLoad.Execute(null);
      if (this.DataApp.MgmtCfgLiveCh.objCfgChartLiveChs.Count == 0)
        this.DataApp.MgmtCfgLiveCh.objCfgChartLiveChs.Add(new MELTELIO.SCADA.Client.Remote3.ViewModel.cfgChartLiveCh(new MELTELIO.SCADA.Client.Remote3.Data.cfgChartLiveCh()
        {
          sName = "default"
        }));
      // Set before the main window is built, so that its localized text resolves through DataApp.
      LocalizationManager.Manager = new LocalManager(this.DataApp);
      Logger.LogWriter.Log(LogLevel.INFO, "LocalManager initialized");
      WindowMainApp windowMainApp = new WindowMainApp();
      Logger.LogWriter.Log(LogLevel.INFO, "Main window const");
      windowMainApp.DataContext = this.DataApp;
      Logger.LogWriter.Log(LogLevel.INFO, "Data context set");
      windowMainApp.Show();
      Logger.LogWriter.Log(LogLevel.INFO, "Main window showed");
      this.DataApp.HideDocking();
      try
      {
        // The cryptobox error is shown only now, after the window is up.
        if (errorMessage != null)
          this.DataApp.ShowError(errorMessage);
        this.DataApp.CmdUserLogin.Execute(null);
        // These content resources are created only after the login has run.
        this.Resources["ContLocs"] = new contLocs();
        this.Resources["ContLoc"] = new contLoc();
        this.Resources["ContPlGroupWec"] = new contPlGroupWec();
        this.Resources["ContPl"] = new contPl();
        this.Resources["ContPlWecOnl"] = new contPlWecOnl();
      }
      catch (Exception ex)
      {
        // Any failure in the login or in creating the resources is shown and ends the application.
        this.DataApp.ShowError(ex.Message);
        Application.Current.Shutdown();
      }
    }

    public void ApplicationExit(object sender, ExitEventArgs evtArgs)
    {
      // Removes the locations first, then saves the UI settings.
      this.DataApp.CmdLocationAction.Execute(LocationAction.Remove);
      this.DataApp.SerializeSettingsUi();
      Logger.LogWriter.Log(LogLevel.ERROR, "Application exit");
    }

    public void UpdateHardlock(IHardlock hardlock)
    {
      // Any change of the dongle logs out the current user. The pending login arguments then lose
      // their hardlock, and they receive a new one only if a dongle is present.
      if (this.DataApp.Login != null)
        this.DataApp.CmdUserLogout.Execute(true);
      if (this.DataApp.LoginArgsCurrent == null)
        return;
      this.DataApp.LoginArgsCurrent.Hardlock = (IHardlock) null;
      if (hardlock == null)
        return;
      this.DataApp.LoginArgsCurrent.Hardlock = hardlock;
      // The login takes its user name from the dongle (dataApp.UserLoginAsync), also from one
      // plugged in while the login is asked.
      this.DataApp.LoginArgsCurrent.UserName = hardlock.Name;
    }

    private void ApplicationDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs evtArgs)
    {
      // The timestamp is precise to the second. StreamWriter overwrites an existing file, so two
      // crashes within the same second share one log.
      string timeStamp = DateTime.Now.ToString("yyyyMMddHHmmss");
      string path = "exception" + timeStamp + ".log";
      string directoryLocalApp = this.DataApp.PathDirectoryLocalApp;
      string pathFile = directoryLocalApp + System.IO.Path.DirectorySeparatorChar.ToString() + path;
      System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(pathFile);
      streamWriter.WriteLine(this.DataApp.Version);
      applicationRemote.WriteException(streamWriter, evtArgs.Exception);
      streamWriter.Close();
      // The message is German when the current culture's language is "de", otherwise English.
      if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "de")
        MessageBox.Show("Ein Ausnahme wurde durch die Anwendung nicht behandelt.\nBitte senden Sie die Log Datei " + path + " zum Support.", "Anwendungsfehler");
      else
        MessageBox.Show("An exception was not handled by the application.\nPlease send the log file " + path + " to the support.", "Application error");
      // Marking the exception handled stops WPF from ending the process on it. Shutdown then ends
      // the application in order.
      evtArgs.Handled = true;
      this.Shutdown();
    }

    /// <summary>
    /// Writes the source and the full text, then recurses into the inner exception, each inner
    /// exception following a "++ InnerException ++" marker.
    /// </summary>
    private static void WriteException(System.IO.StreamWriter streamWriter, Exception exception)
    {
      streamWriter.WriteLine("Source:");
      streamWriter.WriteLine(exception.Source);
      streamWriter.WriteLine("ToString:");
      streamWriter.WriteLine(exception.ToString());
      if (exception.InnerException == null)
        return;
      streamWriter.WriteLine("");
      streamWriter.WriteLine("++ InnerException ++");
      applicationRemote.WriteException(streamWriter, exception.InnerException);
    }
  }
}
