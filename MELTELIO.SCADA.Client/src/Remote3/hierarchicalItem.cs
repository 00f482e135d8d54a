/*
 * Builds a tree of items keyed by id, each linked to its parent and listing its children, and
 * shows a result dialog after a protocol action. Creating an item with a parent adds it to that
 * parent's Childs at once, so the tree grows as items are constructed.
 */
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Util;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class hierarchicalItem : itemContent
    {
        public hierarchicalItem(hierarchicalItem parent, int iId)
            : base(iId)
        {
            Parent = parent;
            Childs = new ObservableCollection<hierarchicalItem>();

            // Childs is assigned before this line, so the new item is fully set up when the
            // parent's collection raises its change event. A null parent makes this item a root.
            parent?.Childs.Add(this);
        }

        public hierarchicalItem GetChild(int iId)
        {
            // Returns the first direct child with the id, or null if there is none. Grandchildren
            // are not searched, and with duplicate ids the earliest added child wins.
            return Childs.FirstOrDefault(childCheck => childCheck.iId == iId);
        }

        #region PROPERTIES

        public hierarchicalItem Parent { get; set; }

        public ObservableCollection<hierarchicalItem> Childs { get; set; }

        #endregion PROPERTIES


        #region UPDATE


        protected void ShowErrorReady(Com sender)
        {
            // Without a running applicationRemote this is null, and no dialog appears in either
            // branch.
            dataApp dataApp = (Application.Current as applicationRemote)?.DataApp;

            // A null code counts as success, the same as bOK, and gets the information dialog.
            if (sender.ProcessErrCode != null
                && sender.ProcessErrCode != Com.processErrCode.bOK)
            {
                dataApp?.Dialog.Show(
                      dataApp.GetTransl("Error"),
                      Converter.GetTxtProcErr(sender.ProcessErrCode));
            }
            else
                dataApp?.Dialog.Show(
                    dataApp.GetTransl("Information"),
                    dataApp.GetTransl("Action executed."));
        }

        #endregion UPDATE
    }
}
