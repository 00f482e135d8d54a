/*
 * Code-behind for a grid that mirrors a multi-selection of plants into the objSelPlants collection
 * of its reportDataGet data context, keyed by each plant's byte key.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;

using Telerik.Windows.Controls;

using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Remote3.Site;


namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class reportDataGet
      : Grid
    {
        public reportDataGet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every added or removed item must be a KeyValuePair of byte and Device, or the foreach
        /// cast throws. If the DataContext is not a reportDataGet, the as cast gives null and the
        /// access throws.
        /// </summary>
        private void SelectionChanged(object sender,
          SelectionChangeEventArgs objSelChgdEvtArgs)
        {
            // Newly selected plants are added under their key with Add.
            foreach (KeyValuePair<byte, Device> objPair in
              objSelChgdEvtArgs.AddedItems)
                (DataContext as MELTELIO.SCADA.Client.Remote3.Data.reportDataGet)
                  .objSelPlants.Add(objPair.Key, objPair.Value);

            // Deselected plants are removed by key alone, so the Device value plays no part.
            foreach (KeyValuePair<byte, Device> objPair in
              objSelChgdEvtArgs.RemovedItems)
                (DataContext as MELTELIO.SCADA.Client.Remote3.Data.reportDataGet)
                  .objSelPlants.Remove(objPair.Key);
        }
    }
}
