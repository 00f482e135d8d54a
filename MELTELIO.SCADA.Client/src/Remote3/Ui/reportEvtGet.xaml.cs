/*
 * Code-behind for a grid that copies plant selection changes into the objSelPlants collection of
 * its reportEvtGet data context, keyed by the byte plant key.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;

using Telerik.Windows.Controls;

using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Remote3.Site;


namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class reportEvtGet
      : Grid
    {
        public reportEvtGet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Items must be KeyValuePair of byte and Device, and the DataContext must be a
        /// reportEvtGet; otherwise a cast or null access throws.
        /// </summary>
        private void SelectionChanged(object sender,
          SelectionChangeEventArgs selChgdEvtArgs)
        {
            // Stores each added pair through the key indexer rather than Add.
            foreach (KeyValuePair<byte, Device> pair in
              selChgdEvtArgs.AddedItems)
                (DataContext as MELTELIO.SCADA.Client.Remote3.Data.reportEvtGet).
                  objSelPlants[pair.Key] = pair.Value;

            // Removes each deselected plant by its key.
            foreach (KeyValuePair<byte, Device> pair in
              selChgdEvtArgs.RemovedItems)
                (DataContext as MELTELIO.SCADA.Client.Remote3.Data.reportEvtGet).
                  objSelPlants.Remove(pair.Key);
        }
    }
}
