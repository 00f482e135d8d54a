/*
 * Keeps data log constraints in a dictionary keyed by string. The constructor creates it empty,
 * and because the setter is private, callers fill that dictionary instead of replacing it.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class CfgDataLog
    {
        #region Constructor

        public CfgDataLog()
        {
            DataLogConstraints = new Dictionary<string, DataLogConstraint>();
        }

        #endregion Constructor

        #region Properties

        public Dictionary<string, DataLogConstraint> DataLogConstraints { get; private set; }

        #endregion Properties
    }
}
