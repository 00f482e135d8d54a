/*
 * Grid of pending file transfers for a location, with buttons that cancel one transfer or all of
 * them. Both handlers take the location from the DataContext. Each one first asks the location to
 * cancel the transfer and then drops it from the location's FileTransferIts list.
 */
using System.Windows;
using System.Windows.Controls;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class locFileTransf : RadGridView
    {
        public locFileTransf()
        {
            InitializeComponent();
        }

        private void ButtonCancelAllClick(object sender, RoutedEventArgs eventArgs)
        {
            LocationScada leLocScd = DataContext as LocationScada;

            // Each transfer is cancelled in this loop, and the list is cleared only once the loop
            // ends, because removing items while a foreach runs over the same collection would end
            // the enumeration with an exception.
            foreach (fileTransferIt leElmLoc in leLocScd.FileTransferIts)
            {
                leLocScd.CancelFileTransferIt(leElmLoc);
            }

            leLocScd.FileTransferIts.Clear();
        }

        private void ButtonCancelClick(object sender, RoutedEventArgs eventArgs)
        {
            LocationScada leLocScd = DataContext as LocationScada;
            // The button's Tag holds the row's transfer item, which tells the handler which entry
            // to cancel and remove.
            fileTransferIt leFilTrfIt = (sender as Button).Tag as fileTransferIt;

            leLocScd.CancelFileTransferIt(leFilTrfIt);

            leLocScd.FileTransferIts.Remove(leFilTrfIt);
        }
    }
}
