/*
 * Builds the view model for one live-channel chart configuration. The constructor wraps each axis
 * and each live channel of the configuration once, so later changes to those source lists are not
 * reflected here. Name writes straight through to the configuration without a change notification.
 */
using System.Collections.Generic;
using MELTELIO.SCADA.Client.Remote3.Data;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class cfgChartLiveCh
    {
        public cfgChartLiveCh(Data.cfgChartLiveCh cfgChartLiveCh) 
        {
            this.objCfgChartLiveCh = cfgChartLiveCh;
            this.objAxis = new List<axis>();
            this.LiveChs = new List<liveCh>();

            foreach(Data.axis axis in cfgChartLiveCh.objAxis)
            {
                this.objAxis.Add(new ViewModel.axis(axis));
            }

            // Channels are numbered from 1 in list order, so the third channel, at index 2, gets
            // number 3.
            for(byte i = 0; i < cfgChartLiveCh.objLiveChs.Count; ++i)
            {
                this.LiveChs.Add(new liveCh(cfgChartLiveCh.objLiveChs[i], (byte) (i + 1) ));
            }
        }

        public Data.cfgChartLiveCh objCfgChartLiveCh { get; private set; }

        public List<axis> objAxis { get; private set; }

        public List<liveCh> LiveChs { get; private set; }

        public string Name
        {
            get
            {
                return objCfgChartLiveCh.sName;
            }
            set
            {
                // Stored directly on the configuration object; no notification is raised, so views
                // do not refresh on their own.
                objCfgChartLiveCh.sName = value;
            }
        }

    }
}
