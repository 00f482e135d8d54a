using System.Collections.Generic;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// ViewModel class for configuration parameters of all control systems
    /// </summary>
    public class cfgsParam
    {
        /// <summary>
        /// Constructor for cfgsParam class
        /// </summary>
        public cfgsParam(Dictionary<ControlType, ParamCfgsVers> paramCfgsVers)
        {
            ParamCfgsVers = paramCfgsVers;
            // A null dictionary leaves ParamCfgsVerSel null. Otherwise the first entry in
            // enumeration order becomes the initial selection.
            if (ParamCfgsVers != null)
            {
                foreach (ControlType controlType in ParamCfgsVers.Keys)
                {
                    ParamCfgsVerSel = ParamCfgsVers[controlType];
                    // Only the first key is wanted, so the loop ends after one pass.
                    break;
                }
            }

            
        }

        /// <summary>
        /// Configuration parameter (meta)data for all control systems as parameter.
        /// </summary>
        public Dictionary<ControlType, ParamCfgsVers> ParamCfgsVers { get; private set; }

        /// <summary>
        /// Selected configuration parameter version by configuration version as parameter.
        /// </summary>
        public ParamCfgsVers ParamCfgsVerSel { get; set; }
    }
}
