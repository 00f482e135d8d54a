/*
 * Extends the chart configuration with a list of live channels. The default constructor first runs
 * the base constructor for the name and the four axes, then adds 20 channels, each coloured from
 * the matching entry of dataApp.COLORS. The copy constructor runs the base copy, which copies the
 * name and axes, and then copies each channel with the liveCh copy constructor.
 */
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    [Serializable]
    public class cfgChartLiveCh : cfgChart
    {
        #region Constructor

        public cfgChartLiveCh()
        {
            objLiveChs = new List<liveCh>();

            //Init live channel with new collection with default settings
            for (byte i = 0; i < 20; i++)
            {
                // Indexes dataApp.COLORS from 0 to 19, so that collection needs at least 20
                // entries, or the lookup throws.
                var color = new color
                {
                    bAlpha = dataApp.COLORS[i].A,
                    bRed = dataApp.COLORS[i].R,
                    bGreen = dataApp.COLORS[i].G,
                    bBlue = dataApp.COLORS[i].B
                };

                objLiveChs.Add(new liveCh(color));
            }
        }

        public cfgChartLiveCh(cfgChartLiveCh objCfgChartLiveCh)
            : base(objCfgChartLiveCh)
        {
            objLiveChs = new List<liveCh>();

            //Clone live channels collection with old elements
            foreach (var liveCh in objCfgChartLiveCh.objLiveChs)
                objLiveChs.Add(new liveCh(liveCh));
        }

        #endregion Constructor

        #region Properties

        public List<liveCh> objLiveChs { get; set; }

        #endregion Properties
    }
}
