using System;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    [Serializable]
    public class axis
    {
        #region Constructor

        /// <summary>
        /// Default range is 0 to 100, used only when auto scaling is turned off.
        /// </summary>
        public axis()
        {
            bMax = 100;
            oIsAuto = true;

            //Auto scaling is the only possibility for chart with different value ranges (LogTime, LogStep)
        }

        /// <summary>
        /// Copy constructor used when a chart configuration is cloned.
        /// </summary>
        public axis(axis objAxis)
        {
            bMin = objAxis.bMin;
            bMax = objAxis.bMax;
            oIsAuto = objAxis.oIsAuto;
        }

        #endregion Constructor

        #region Properties

        public double bMin { get; set; }
        public double bMax { get; set; }
        public bool oIsAuto { get; set; }

        #endregion Properties
    }
}
