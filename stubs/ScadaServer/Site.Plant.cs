// Stand-in of a SCADA server (not the product's server): the state of the site that the plant's
// and the WEC group's tabs read and set.
using System.Collections.Generic;

namespace StandIn.Scada
{
    public partial class Site
    {
        /// <summary>
        /// WEC parameters that the group control sets (PLANTCTR 53), by WEC, in the order of the
        /// request: active power, phase angle, power slope, power control, mode, Q/P, Q, P of Q/P, P of Q.
        /// </summary>
        public Dictionary<byte, double[]> ParametersWec { get; } = new Dictionary<byte, double[]>();
    }
}
