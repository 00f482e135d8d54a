/*
 * WPF value converters for the remote client's bindings, all one-way, since every ConvertBack
 * throws NotSupportedException. contentConv picks a view for a bound data object and caches one
 * instance per view key in Application.Current.Resources, so later conversions only swap the
 * DataContext. Plant objects share one contPl frame whose ContentCtrl holds a second,
 * type-specific cached view. The text converters translate through GetTransl on the DataApp of
 * Application.Current, so they require the running application to be applicationRemote. The
 * remaining converters turn counts, nulls, booleans, enum values, versions and time data into
 * Visibility, bool, numbers or formatted strings, and the multi-value ones sum or join several
 * bound values.
 */
using MELTELIO.SCADA.Client.Remote3.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
  /// <summary>
  /// Resolves a data object to the control that displays it, building each control at most once and
  /// reusing it from the application resources afterwards.
  /// </summary>
  public class contentConv : IValueConverter
  {
    /// <summary>
    /// The type tests are separate ifs, not else-if, so a value that matches more than one test
    /// ends with the control from the last matching block; a value that matches none returns null.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      FrameworkElement fe = null;
      var resources = Application.Current.Resources;
      if (value is mgmtContent)
      {
        if (!resources.Contains("ContLocs"))
        {
          fe = new contLocs();
          // Stores the new control under a fixed key so that every later mgmtContent gets this
          // same instance with only its DataContext replaced.
          resources["ContLocs"] = fe;
        }
        else
          fe = resources["ContLocs"] as contLocs;
        // On reuse only the DataContext changes, so any state kept inside the control carries over
        // from the previous object.
        fe.DataContext = value;
      }
      if (value is LocationTerminal)
      {
        if (!resources.Contains("ContLocTerminal"))
        {
          fe = new Ui.ContLocTerminal();
          resources["ContLocTerminal"] = fe;
        }
        else fe = resources["ContLocTerminal"] as Ui.ContLocTerminal;
        fe.DataContext = value;
      }
      if (value is LocationScada)
      {
        if (!resources.Contains("ContLoc"))
        {
          fe = new Ui.contLoc();
          resources["ContLoc"] = fe;
        }
        else fe = resources["ContLoc"] as Ui.contLoc;
        fe.DataContext = value;
      }
      if (value is plGroup)
      {
        if (!resources.Contains("ContPlGroup"))
        {
          fe = new contPlGroup();
          resources["ContPlGroup"] = fe;
        }
        else
          fe = resources["ContPlGroup"] as contPlGroup;
        fe.DataContext = value;
      }
      if (value is plGroupWec)
      {
        if (!resources.Contains("ContPlGroupWec"))
        {
          fe = new contPlGroupWec();
          resources["ContPlGroupWec"] = fe;
        }
        else
          fe = resources["ContPlGroupWec"] as contPlGroupWec;
        fe.DataContext = value;
      }
      if (value is plType)
      {
        if (!resources.Contains("ContPlType"))
        {
          fe = new contPlType();
          resources["ContPlType"] = fe;
        }
        else
          fe = resources["ContPlType"] as contPlType;
        fe.DataContext = value;
      }
      // Plants get a two-level view: the shared contPl frame plus an inner view chosen by plant
      // subtype, with each level cached under its own key.
      if (value is plant)
      {
        contPl cp;
        if (!resources.Contains("ContPl"))
        {
          cp = new contPl();
          resources["ContPl"] = cp;
        }
        else
          cp = resources["ContPl"] as contPl;

        // Clears the old DataContext and inner view first, so a plant that matches none of the
        // subtype tests below is shown with an empty ContentCtrl rather than the previous plant's
        // view.
        cp.DataContext = null;
        cp.ContentCtrl.Content = null;
        // Each subtype test is independent; if a plant matches several, the last matching
        // assignment decides which inner view stays in ContentCtrl.
        if (value is PlWec)
        {
          if (!resources.Contains("ContPlWecOnl"))
          {
            cp.ContentCtrl.Content = new Ui.contPlWecOnl();
            // Caches the inner view itself, so each plant subtype uses one shared inner control
            // across all plants of that subtype.
            resources["ContPlWecOnl"] = cp.ContentCtrl.Content;
          }
          else
            cp.ContentCtrl.Content = resources["ContPlWecOnl"];
        }
        if (value is plMedVolAcq)
        {
          if (!resources.Contains("ContPlMedVolAcqOnl"))
          {
            cp.ContentCtrl.Content = new Ui.contPlMedVolAcqOnl();
            resources["ContPlMedVolAcqOnl"] = cp.ContentCtrl.Content;
          }
          else
            cp.ContentCtrl.Content = resources["ContPlMedVolAcqOnl"];
        }
        if (value is plPhotoVol)
        {
          if (!resources.Contains("ContPlPhotoVolOnl"))
          {
            cp.ContentCtrl.Content = new Ui.contPlPhotoVolOnl();
            resources["ContPlPhotoVolOnl"] = cp.ContentCtrl.Content;
          }
          else
            cp.ContentCtrl.Content = resources["ContPlPhotoVolOnl"];
        }
        if (value is plHydroEl)
        {
          if (!resources.Contains("ContPlHydroElOnl"))
          {
            cp.ContentCtrl.Content = new Ui.contPlHydroElOnl();
            resources["ContPlHydroElOnl"] = cp.ContentCtrl.Content;
          }
          else
            cp.ContentCtrl.Content = resources["ContPlHydroElOnl"];
        }
        if (value is PlCSBCSa)
        {
          if (!resources.Contains("ContPlCsBcsa"))
          {
            cp.ContentCtrl.Content = new Ui.ContPlCsBcsa();
            resources["ContPlCsBcsa"] = cp.ContentCtrl.Content;
          }
          else
            cp.ContentCtrl.Content = resources["ContPlCsBcsa"];
        }
        if (value is PlCSEVSEa)
        {
          if (!resources.Contains("ContPlCSEVSEa"))
          {
            cp.ContentCtrl.Content = new Ui.ContPlCSEVSEa();
            resources["ContPlCSEVSEa"] = cp.ContentCtrl.Content;
          }
          else
            cp.ContentCtrl.Content = resources["ContPlCSEVSEa"];
        }
        if (value is plFCtrl)
        {
          if (!resources.Contains("ContPlFCtrOnl"))
          {
            cp.ContentCtrl.Content = new Ui.contPlFCtrOnl();
            resources["ContPlFCtrOnl"] = cp.ContentCtrl.Content;
          }
          else
            cp.ContentCtrl.Content = resources["ContPlFCtrOnl"];
        };
        if (value is plSubStat1)
        {
          if (!resources.Contains("ContPlSubStat1Onl"))
          {
            cp.ContentCtrl.Content = new Ui.contPlSubStat1Onl();
            resources["ContPlSubStat1Onl"] = cp.ContentCtrl.Content;
          }
          else
            cp.ContentCtrl.Content = resources["ContPlSubStat1Onl"];
        };
        if (value is plSubStat2)
        {
          if (!resources.Contains("ContPlSubStat2Onl"))
          {
            cp.ContentCtrl.Content = new Ui.contPlSubStat2Onl();
            resources["ContPlSubStat2Onl"] = cp.ContentCtrl.Content;
          }
          else
            cp.ContentCtrl.Content = resources["ContPlSubStat2Onl"];
        };
        if (value is plFcu)
        {
          if (!resources.Contains("ContPlFcuOnl"))
          {
            cp.ContentCtrl.Content = new Ui.contPlFcuOnl();
            resources["ContPlFcuOnl"] = cp.ContentCtrl.Content;
          }
          else
            cp.ContentCtrl.Content = resources["ContPlFcuOnl"];
        };
        if (value is plRtu)
        {
          if (!resources.Contains("ContPlRtuOnl"))
          {
            cp.ContentCtrl.Content = new Ui.contPlRtuOnl();
            resources["ContPlRtuOnl"] = cp.ContentCtrl.Content;
          }
          else
            cp.ContentCtrl.Content = resources["ContPlRtuOnl"];
        };
        if (value is PlFcuE2)
        {
          if (!resources.Contains("ContPlFcuE2"))
          {
            cp.ContentCtrl.Content = new Ui.ContPlFcuE2();
            resources["ContPlFcuE2"] = cp.ContentCtrl.Content;
          }
          else
            cp.ContentCtrl.Content = resources["ContPlFcuE2"];
        }
        // The cache key here follows the OperatingValuesFcuE3 control name rather than the Cont
        // prefix used by the other inner views.
        if (value is DeviceFcuE3)
        {
          if (!resources.Contains("OperatingValuesFcuE3"))
          {
            cp.ContentCtrl.Content = new Ui.OperatingValuesFcuE3();
            resources["OperatingValuesFcuE3"] = cp.ContentCtrl.Content;
          }
          else
            cp.ContentCtrl.Content = resources["OperatingValuesFcuE3"];
        }
        if (value is plMeteo)
        {
          if (!resources.Contains("ContPlMeteoOnl"))
          {
            cp.ContentCtrl.Content = new Ui.contPlMeteoOnl();
            resources["ContPlMeteoOnl"] = cp.ContentCtrl.Content;
          }
          else
            cp.ContentCtrl.Content = resources["ContPlMeteoOnl"];
        };
        // The DataContext is set only after the inner view is in place, and it is set on the
        // frame, not on the inner view.
        fe = cp;
        fe.DataContext = value;
      }
      // For a view that is a TabControl, a selected tab that is collapsed for the new object is
      // replaced by the first visible tab; if no tab is visible, the selection stays as it was.
      if (fe is System.Windows.Controls.TabControl)
      {
        var tc = fe as System.Windows.Controls.TabControl;
        if (tc.SelectedItem != null)
          if ((tc.SelectedItem as System.Windows.Controls.TabItem).Visibility == Visibility.Collapsed)
          {
            foreach (System.Windows.Controls.TabItem tabItem in tc.Items)
              if (tabItem.Visibility == Visibility.Visible)
              {
                tc.SelectedItem = tabItem;
                break;
              }
          }
      }

      return fe;
    }
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }
  /// <summary>
  /// Translates a ControlType enum value into display text through the TextEnum lookup table and
  /// the application's translation.
  /// </summary>
  public class controlTypeTxtConv : IValueConverter
  {
    /// <summary>
    /// Overload for code callers: it runs the binding Convert without target type, parameter or
    /// culture and returns the result as a string.
    /// </summary>
    public string Convert(Commons.Enum.ControlType plantCode)
    {
      return Convert(plantCode, null, null, null).ToString();
    }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      dataApp d = (Application.Current as applicationRemote).DataApp;
      // An enum value with no entry in TxtsControlType yields the translated "Undefined" instead
      // of failing.
      if (!Util.TextEnum.TxtsControlType.TryGetValue((Commons.Enum.ControlType)value, out string t))
        return d.GetTransl("Undefined");
      return d.GetTransl(t);
    }
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }

  /// <summary>
  /// Describes a recurring clock-change rule as text such as "2nd week Sunday March 02:00:00"; the
  /// value must be a TimeChange, and a Month of 0 yields an empty string.
  /// </summary>
  public class timeChangeTxtConv : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      string result = "";
      RemoteCom.Dto.TimeChange d = value as RemoteCom.Dto.TimeChange;
      dataApp c = (Application.Current as applicationRemote).DataApp;
      if (d.Month != 0)
      {
        // A Week outside 1 to 5 adds nothing, so the text then starts with the space added below.
        switch (d.Week)
        {
          case 1:
            result += c.GetTransl("1st week");
            break;
          case 2:
            result += c.GetTransl("2nd week");
            break;
          case 3:
            result += c.GetTransl("3rd week");
            break;
          case 4:
            result += c.GetTransl("4th week");
            break;
          case 5:
            result += c.GetTransl("Last week");
            break;
        }

        result += " ";
        // 1 January 0001 is a Monday, so 6 January is a Saturday; DayOfWeek 0 therefore gives
        // Saturday, 1 gives Sunday and 2 gives Monday, and that English name is then translated.
        result +=
        c.GetTransl(new DateTime(1, 1, 6).AddDays(d.DayOfWeek).DayOfWeek.ToString()) + " ";
        result +=

        new DateTime(1, d.Month, 1).ToString("MMMM") + " ";
        // The hour is printed as a TimeSpan, so 2 gives "02:00:00"; an hour of 25 would print with
        // a day part as "1.01:00:00".
        result += new TimeSpan(d.Hour, 0, 0).ToString();
      }
      return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }
  /// <summary>
  /// Shows the raw numbers of a TimeChange with translated labels, for example "Month 3 Week 5 Day
  /// 0"; the value must be a TimeChange.
  /// </summary>
  public class timeChangeTxtConv2 : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      string result = "";
      RemoteCom.Dto.TimeChange d = value as RemoteCom.Dto.TimeChange;
      dataApp c = (Application.Current as applicationRemote).DataApp;
      result += c.GetTransl("Month") + " " + d.Month.ToString() + " ";
      result += c.GetTransl("Week") + " " + d.Week.ToString() + " ";
      result += c.GetTransl("Day") + " " + d.DayOfWeek.ToString();
      return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }
  /// <summary>
  /// Turns a TimeChange into a nullable DateTime from its Year, Month, Day and Hour; Week and
  /// DayOfWeek are not used here.
  /// </summary>
  public class timeChangeDateTimeConv : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      DateTime? result = null;
      RemoteCom.Dto.TimeChange d = value as RemoteCom.Dto.TimeChange;
      try
      {
        // Any field combination the DateTime constructor rejects, such as month 0 or 30 February,
        // is caught, and null is returned instead.
        result = new DateTime(d.Year, d.Month, d.Day, d.Hour, 0, 0);
      }
      catch (ArgumentOutOfRangeException)
      {
      }
      return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }
  /// <summary>
  /// Formats version numbers; a value that is neither a Version nor a VersionServer gives null.
  /// </summary>
  public class VersionTxtConv : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      string result = null;
      Version d = value as Version;
      if (d != null)
        result = $"{d.Major}.{d.Minor:D2}.{d.Build:D2}";
      else
      {
        RemoteCom.Dto.VersionServer versionServer = value as RemoteCom.Dto.VersionServer;
        if (versionServer != null)
        {
          var v = versionServer.Version;
          // Server versions from 3 up print in full; older ones print Major.Minor and, when Build
          // is above 32, append Build as a character, so 2.5 with build 98 gives "2.5b".
          if (v.Major >= 3)
            result = v.ToString();
          else
          {
            result = $"{v.Major}.{v.Minor}";
            if (v.Build > 32)
              result += $"{(char)v.Build}";
          }
        }
      }
      return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }

  /// <summary>
  /// Shows an int or uint as a digit-grouped number and hides zero; values of any other type are
  /// treated as zero and give an empty string.
  /// </summary>
  public class zeroConv : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      string result = "";
      int d = 0;
      if (value is int)
        d = (int)value;
      if (value is uint)
        d = (int)(uint)value;
      result += d != 0 ? d.ToString("N0") : "";
      return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }
  public class inverseBoolConv : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      // The value must be a boxed bool; anything else makes the cast throw.
      return !(bool)value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }

  /// <summary>
  /// With no ConverterParameter the result is true when the value is null; any parameter at all,
  /// even "False", flips the test to true when the value is non-null.
  /// </summary>
  public class nullBoolConv : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      bool result = false;
      if (parameter == null)
        result = value == null;
      else
        result = value != null;
      return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }

  /// <summary>
  /// With no parameter a null value collapses the element; any parameter inverts this, so the
  /// element is shown only while the value is null.
  /// </summary>
  public class nullVisConv : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      Visibility result = Visibility.Visible;
      if (parameter == null)
        result = value == null ? Visibility.Collapsed : Visibility.Visible;
      else
        result = value == null ? Visibility.Visible : Visibility.Collapsed;
      return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }

  public class cntVisConv : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      // The value must be a boxed int; zero and negative counts collapse the element.
      return (int)value > 0 ? Visibility.Visible : Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }

  public class cntBoolConv : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      // Same test as cntVisConv with a bool result, for example to enable a control only when the
      // count is above zero.
      return (int)value > 0;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }

  public class valueVisConv : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      // Compares the string forms, so a bound enum value matches a parameter that holds its name;
      // a null value or parameter throws here.
      return value.ToString() == parameter.ToString() ? Visibility.Visible : Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }

  public class boolVisConv : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      // Collapsed rather than Hidden for false, so the element takes no layout space.
      return (bool)value ? Visibility.Visible : Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }

  public class ticks2timeSpanConv : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      string result = "";
      uint ticks = (uint)value;
      // The value must be a boxed uint; it is divided by 3600 and shown with two decimals, so 5400
      // gives "1.50" in cultures that use a decimal point.
      result += (ticks / 3600.0).ToString("N2");

      return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }

  /// <summary>
  /// Names an event-statistics type as translated "Status" or "Information", adding "Month" or
  /// "Year" when the parameter's text is "True".
  /// </summary>
  public class evtStatTypeTxtConv : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      string result = "";
      // The parameter is required; a null parameter throws at ToString.
      bool part = (parameter.ToString() == "True");

      dataApp d = (Application.Current as applicationRemote).DataApp;
      switch ((Protocol.ReqEvtStats.type)value)
      {
        case Protocol.ReqEvtStats.type.StatusMonth:
        case Protocol.ReqEvtStats.type.StatusYear:
          result = d.GetTransl("Status");
          break;
        case Protocol.ReqEvtStats.type.InfoMonth:
        case Protocol.ReqEvtStats.type.InfoYear:
          result = d.GetTransl("Information");
          break;
      }
      // With the period requested, InfoYear gives the translations of "Information" and "Year"
      // joined by a space; a type outside the four cases gives an empty string, or a single space
      // when the period is requested.
      if (part)
      {
        result += " ";
        switch ((Protocol.ReqEvtStats.type)value)
        {
          case Protocol.ReqEvtStats.type.StatusMonth:
          case Protocol.ReqEvtStats.type.InfoMonth:
            result += d.GetTransl("Month");
            break;
          case Protocol.ReqEvtStats.type.StatusYear:
          case Protocol.ReqEvtStats.type.InfoYear:
            result += d.GetTransl("Year");
            break;
        }
      }
      return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }
  public class evtStatTypeToBoolConv : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      // True only for the two status types, so both Info types and any other value give false.
      return
        ((Protocol.ReqEvtStats.type)value) == Protocol.ReqEvtStats.type.StatusMonth ||
        ((Protocol.ReqEvtStats.type)value) == Protocol.ReqEvtStats.type.StatusYear;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }
  /// <summary>
  /// Picks a column header for event statistics: the parameter "True" selects the count with
  /// messages, anything else the count without, worded as error messages for status types and warn
  /// messages for info types.
  /// </summary>
  public class evtStatTypeFlagHdrConv : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      string result = "";
      bool part = parameter.ToString() == "True";
      dataApp d = (Application.Current as applicationRemote).DataApp;
      switch ((Protocol.ReqEvtStats.type)value)
      {
        case Protocol.ReqEvtStats.type.StatusMonth:
        case Protocol.ReqEvtStats.type.StatusYear:
          result = part ? d.GetTransl("Count with error messages") :
            d.GetTransl("Count without error messages");
          break;
        case Protocol.ReqEvtStats.type.InfoMonth:
        case Protocol.ReqEvtStats.type.InfoYear:
          result = part ? d.GetTransl("Count with warn messages") :
            d.GetTransl("Count without warn messages");
          break;
      }

      return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }

  /// <summary>
  /// Sums several bound numbers of type byte, ushort, uint or int into one grouped total; values of
  /// other types, such as DependencyProperty.UnsetValue, are skipped.
  /// </summary>
  public class sumConv : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      string result = "";
      uint cnt = 0;
      foreach (object item in values)
      {
        if (item is byte)
          cnt += (byte)item;
        if (item is UInt16)
          cnt += (UInt16)item;
        if (item is uint)
          cnt += (uint)item;
        if (item is int)
          cnt += (uint)(int)item;
      }
      // A total of zero, including no usable values, shows as an empty string.
      result += cnt != 0 ? cnt.ToString("N0") : "";
      return result;
    }

    public object[] ConvertBack(object values, Type[] targetTypes, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }
  /// <summary>
  /// Adds every TimeSpan among the bound values and returns the total as text; with no TimeSpan
  /// values the result is "00:00:00".
  /// </summary>
  public class sumTimeSpanConv : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      TimeSpan result = new TimeSpan();
      foreach (var item in values)
        if (item is TimeSpan)
        {
          var v = (TimeSpan)item;
          result = result.Add(v);
        }
      return result.ToString();
    }

    public object[] ConvertBack(object values, Type[] targetTypes, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }
  /// <summary>
  /// Returns an int total of CntEvtMainPlants, skipping null entries; any value that is not an
  /// evtStatMain gives 0.
  /// </summary>
  public class sumEvtMainStatsConv : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      int result = 0;
      if (value is ViewModel.evtStatMain)
        foreach (int? item in (value as ViewModel.evtStatMain).CntEvtMainPlants)
          if (item != null)
            result += (int)item;
      return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }
  public class ConverterTxtTimeSpan : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      // The parameter must be null or a boxed Interval; any other type makes the unboxing cast
      // throw.
      return Data.Converter.GetTxtTimeSpan(value, (Commons.Enum.Interval?)parameter);
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }
  /// <summary>
  /// Computes an availability percentage from a list of period values, taken either from an
  /// AvailBase's TPeriods or from a bound List of uint.
  /// </summary>
  public class availConv : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      double result = 0;
      List<uint> c = null;
      if (value is AvailBase)
        c = (value as AvailBase).TPeriods;
      if (value is List<uint>)
        c = (value as List<uint>);
      if (c != null)
      {
        // Needs at least five entries: entry 0 is divided by entry 1 minus entries 2 to 4, so [45,
        // 100, 5, 3, 2] gives 4500 / 90 = 50.
        var d = (double)(c[1] - c[2] - c[3] - c[4]);
        // A zero divisor leaves the result at 0 instead of dividing, and values of other types
        // also give 0.
        if (d != 0)
          result = (double)c[0] * 100 / d;
      }
      return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }
  public class availIntervalTxtConv : IValueConverter
  {
    /// <summary>
    /// Labels the four service intervals as the current day, week, month or year; null or any other
    /// interval gives an empty string.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      string result = "";
      dataApp d = (Application.Current as applicationRemote).DataApp;
      if (value != null)
      {
        if ((RemoteCom.Service.Intervals)value == RemoteCom.Service.Intervals.Day)
          result = d.GetTransl("Current day");
        if ((RemoteCom.Service.Intervals)value == RemoteCom.Service.Intervals.Week)
          result = d.GetTransl("Current week");
        if ((RemoteCom.Service.Intervals)value == RemoteCom.Service.Intervals.Month)
          result = d.GetTransl("Current month");
        if ((RemoteCom.Service.Intervals)value == RemoteCom.Service.Intervals.Year)
          result = d.GetTransl("Current year");
      }
      return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }

  /// <summary>
  /// Joins the first two bound values as "a : b", for example 12 and 3 give "12 : 3"; at least two
  /// values must be bound.
  /// </summary>
  public class evtConv : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      string result = null;
      // Only boxed ushort values qualify; any other type returns null, and the += on the null
      // string simply yields the joined text.
      if (values[0] is UInt16 && values[1] is UInt16)
      {
        ushort a = (ushort)values[0];
        ushort b = (ushort)values[1];
        result += a.ToString() + " : " + b.ToString();
      }
      return result;
    }

    public object[] ConvertBack(object values, Type[] targetTypes, object parameter, System.Globalization.CultureInfo cultureInfo)
    {
      throw new NotSupportedException();
    }
  }
}
