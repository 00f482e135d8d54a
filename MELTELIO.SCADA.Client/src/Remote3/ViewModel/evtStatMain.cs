/*
 * Holds an event main code together with a list of nullable per-plant counts, which starts empty.
 */
using System.Collections.Generic;
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class evtStatMain
    {
        public evtStatMain(ushort wEvtMain)
        {
            this.wEvtMain = wEvtMain;
            CntEvtMainPlants = new List<int?>();
        }

        public ushort wEvtMain { get; set; }

        public List<int?> CntEvtMainPlants { get; private set; }
    }
}
