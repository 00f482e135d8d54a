/*
 * Location editing panel built around the GridViewLocs grid. It focuses the search box once loaded
 * and keeps the selected row scrolled into view while search text changes. Selection in nested
 * grids and context menus is passed up to the owning row, and sites are removed from the grid's
 * dictionary source.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
  public partial class locEdit : DockPanel
  {
    #region CTORsDTORs

    public locEdit()
    {
      this.InitializeComponent();

      this.Loaded += new RoutedEventHandler(this.LocConLoaded);
    }

    #endregion

    #region Events

    private void LocConLoaded(object sender, RoutedEventArgs eventArgs)
    {
      // Set the keyboard focus to the [Search here...] TextBox
      Keyboard.Focus(this.TextBoxSearchLocId);
    }

    private void TextChanged(System.Object sender, System.Windows.Controls.TextChangedEventArgs eventArgs)
    {
      if (this.GridViewLocs.SelectedItem != null)
      {
        // Make sure the selected location is viewable
        this.GridViewLocs.ScrollIntoView(this.GridViewLocs.SelectedItem);
      }
    }

    private void GdVwPlantSelectionChanged(System.Object sender, Telerik.Windows.Controls.SelectionChangeEventArgs eventArgs)
    {
      // ParentRow is null when the grid is not nested, so only a selection inside a nested grid
      // marks its outer row as selected.
      var ParentRow = (sender as Telerik.Windows.Controls.RadGridView).ParentRow;

      if (ParentRow != null)
      {
        ParentRow.IsSelected = true;
      }
    }

    private void ContextMenuOpened(System.Object sender, RoutedEventArgs eventArgs)
    {
      // Selects the row the menu was opened on, so the clicked row becomes the selection. A menu
      // placed on anything other than a row leaves the selection alone.
      var ParentRow = ((eventArgs.OriginalSource as ContextMenu).PlacementTarget) as Telerik.Windows.Controls.GridView.GridViewRow;

      if (ParentRow != null)
      {
        ParentRow.IsSelected = true;
      }
    }

    private void SelectionChanged(System.Object sender, Telerik.Windows.Controls.SelectionChangeEventArgs eventArgs)
    {
      var ParentRow = (sender as Telerik.Windows.Controls.RadGridView).ParentRow;

      if (ParentRow != null)
      {
        ParentRow.IsSelected = true;
      }
    }

    private void ButtonClickRemove(System.Object sender, RoutedEventArgs eventArgs)
    {
      var plantSel = (KeyValuePair<uint, MELTELIO.SCADA.Remote3.Site.Site>) (sender as Button).Tag;

      (this.GridViewLocs.ItemsSource as System.Collections.Generic.Dictionary<uint, MELTELIO.SCADA.Remote3.Site.Site>).Remove(plantSel.Key);

      // Dictionary raises no change notifications, so Rebind is needed for the grid to drop the
      // removed row.
      this.GridViewLocs.Rebind();
    }

    #endregion
  }
}
