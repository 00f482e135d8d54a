/*
 * Serializable live channel holding a series and an optional key. The colour constructor leaves
 * wKey null. The copy constructor builds a new series from the source's series and copies wKey.
 */
using System;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    [Serializable]
    public class liveCh
    {
        #region Constructor
        public liveCh(color objColor)
        {
            this.objSeries = new series(objColor);
        }

        public liveCh(liveCh objLiveCh)
        {
            this.objSeries = new series(objLiveCh.objSeries);

            this.wKey = objLiveCh.wKey;
        }
        #endregion
        #region Properties
        public series objSeries { get; set; }

        public ushort? wKey { get; set; }
        #endregion
    }
}
