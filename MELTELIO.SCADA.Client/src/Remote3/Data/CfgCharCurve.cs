/*
 * Serializable holder for a list of curve groups; the list stays null until it is assigned.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    [System.Serializable]
    public class CfgCharCurve
    {
        #region Properties

        public List<GroupCharCurve> GroupsCharCurve { get; set; }

        #endregion Properties
    }
}
