using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Util;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// The set value presettings of the location control being edited.
    /// </summary>
    public class locCtrlSetValPresettings : ObservCollRange<LocCtrlSetValPresetting>
    {
        public locCtrlSetValPresettings()
        {
        }

        public locCtrlSetValPresettings(IEnumerable<LocCtrlSetValPresetting> presettings)
            : base(presettings)
        {
        }
    }
}
