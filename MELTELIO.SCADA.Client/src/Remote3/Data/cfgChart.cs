/*
 * Chart configuration made of a name and a list of vertical axes. The default constructor names it
 * "default" and adds bCNT_AXIS_VERTICAL (4) default axes. The copy constructor copies each axis
 * through the axis copy constructor, so edits to the copy leave the source unchanged.
 */
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    [Serializable]
    public class cfgChart
    {
        #region Constants

        //Constants
        public const byte bCNT_AXIS_VERTICAL = 4;

        #endregion Constants

        #region Constructor

        public cfgChart()
        {
            sName = "default";

            objAxis = new List<axis>();

            //Init axis collection for all supported 4 axis
            for (byte i = 0; i < bCNT_AXIS_VERTICAL; i++)
                objAxis.Add(new axis());
        }

        public cfgChart(cfgChart objCfgChart)
        {
            // Prefixes the source name, so copying "default" yields "new default". The copy keeps
            // the source's axis count rather than resetting it to 4.
            sName = "new " + objCfgChart.sName;

            objAxis = new List<axis>();

            //Clone axis collection with old elements
            foreach (var axs in objCfgChart.objAxis)
                objAxis.Add(new axis(axs));
        }

        #endregion Constructor

        #region Properties

        public string sName { get; set; }

        public List<axis> objAxis { get; private set; }

        #endregion Properties
    }
}
