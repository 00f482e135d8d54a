/*
 * Serializable group of characteristic curves with a name and two axis labels. CharCurves starts
 * as an empty list, so callers can add curves straight away.
 */
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    [Serializable]
    public class GroupCharCurve
    {
        #region Constructor
        public GroupCharCurve()
        {
            this.CharCurves = new List<CharCurve>();
        }
        #endregion
        #region Properties
        public string Name { get; set; }

        public string NameAxisX { get; set; }

        public string NameAxisY { get; set; }

        public List<CharCurve> CharCurves { get; set; }
        #endregion
    }
}
