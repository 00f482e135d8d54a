/*
 * Grid listing set-value presettings whose remove buttons carry their item in Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
  public partial class locCtrlSetValPresettings : Grid
  {
    #region CTORsDTORs

    public locCtrlSetValPresettings()
    {
      this.InitializeComponent();
    }

    #endregion

    #region Events

    private void ButtonRemClick(System.Object pstrObj, RoutedEventArgs pstrRoutedEventArgs)
    {
      // The item is removed from the collection held in DataContext, and OnCollectionChangedExpl
      // is then called on that same collection.
      var dtSetVal = (pstrObj as Button).Tag as MELTELIO.SCADA.Client.Protocol.LocCtrlSetValPresetting;
      (this.DataContext as MELTELIO.SCADA.Client.Remote3.locCtrlSetValPresettings).Remove(dtSetVal);
      (this.DataContext as MELTELIO.SCADA.Client.Remote3.locCtrlSetValPresettings).OnCollectionChangedExpl();
    }

    #endregion
  }
}
