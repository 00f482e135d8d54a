/*
 * Lists the parameter changes of a device controller. Double-clicking an anonymised user name asks
 * the application's SIAM manager to show the deanonymised name.
 */
namespace MELTELIO.SCADA.Client.Remote3;

using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;

/// <summary>Änderungen im <see cref="Remote3.Site.Device"/>-Controller seit letztem Start.</summary>
public partial class locParams : DockPanel
{
  /// <summary>Konstruktor.</summary>
  public locParams() => this.InitializeComponent();

  /// <summary>Klick auf Anonymisierter Benutzername - Deanonymisierung anzeigen.</summary>
  /// <param name="sender">Event-Sender.</param>
  /// <param name="evtArgs">Event-Args.</param>
  private void OnMouseDoubleClickUserName(object sender, MouseButtonEventArgs evtArgs)
  {
    // The type checks let a click on any other element or data context pass silently.
    if(sender is ContentControl contentControl)
    {
      if(contentControl.DataContext is ViewModel.DeviceParameterChange deviceParameterChange)
      {
        // Changes with no recorded user name are ignored.
        if(deviceParameterChange.DeviceParameterChangeM.UserName != null)
        {
          (System.Windows.Application.Current as applicationRemote)?.DataApp.MgmtSIAM.ShowUserNameDeanonymised(deviceParameterChange.DeviceParameterChangeM.UserName);
        }
      }
    }
  }
}
