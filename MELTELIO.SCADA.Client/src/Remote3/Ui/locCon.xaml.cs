/*
 * Code-behind for the location connect view. When the grid finishes loading, it restores the view
 * model's last selected location. A double-click on a read-only grid cell starts a connection. The
 * upload password is copied by hand between a PasswordBox and the view model's connection
 * arguments.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
  public partial class locCon : Grid
  {
    #region CTORsDTORs

    public locCon()
    {
      this.InitializeComponent();

      this.Locs.GridViewLocs.DataLoaded += GridViewLocsDataLoaded;

      //// To start up the connection directly after double clicked on the cell.
      this.Locs.GridViewLocs.AddHandler(Telerik.Windows.Controls.GridView.GridViewCellBase.CellDoubleClickEvent, new EventHandler<Telerik.Windows.RadRoutedEventArgs>(delegate (System.Object sender, Telerik.Windows.RadRoutedEventArgs pstrRoutedEvtArgs)
      {
        // Registered with handledEventsToo set to true, so it runs even when the grid has already
        // handled the double-click. It acts only on cells and only while the grid is read-only,
        // and it clears the dialog content before executing the connect command.
        if (pstrRoutedEvtArgs.OriginalSource is Telerik.Windows.Controls.GridView.GridViewCell && this.Locs.GridViewLocs.IsReadOnly == true)
        {
          (System.Windows.Application.Current as applicationRemote).DataApp.Dialog.Content = null;
          (System.Windows.Application.Current as applicationRemote).DataApp.CmdLocConExe.Execute(null);
        }
      }), true);
    }

    #endregion

    #region Events

    private void GridViewLocsDataLoaded(System.Object sender, EventArgs pstrEvtArgs)
    {
      // Runs after each data load, so a reload keeps the previous selection instead of losing it.
      if ((this.DataContext as ViewModel.locCon).LocationSel.HasValue == true)
      {
        // Select the last selected location in the GridView
        this.Locs.GridViewLocs.SelectedItem = (this.DataContext as ViewModel.locCon).LocationSel;

        // Make sure the selected location is viewable
        this.Locs.GridViewLocs.ScrollIntoView((this.DataContext as ViewModel.locCon).LocationSel);
      }
    }

    /// <summary>
    /// PasswordBox.Password cannot be data-bound, so the stored password is pushed in on load and
    /// PasswordBoxPasswordChanged writes edits back.
    /// </summary>
    private void PasswordBoxLoaded(System.Object pstrObject, RoutedEventArgs pstrEvtArgs)
    {
      (pstrObject as PasswordBox).Password = ((pstrObject as PasswordBox).DataContext as ViewModel.locCon).ConArgs.UploadUserPassword;
    }

    private void PasswordBoxPasswordChanged(System.Object pstrObject, RoutedEventArgs evtArgs)
    {
      ((pstrObject as PasswordBox).DataContext as ViewModel.locCon).ConArgs.UploadUserPassword = (pstrObject as PasswordBox).Password;
    }

    #endregion
  }
}
