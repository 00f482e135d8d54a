/*
 * Adds a list of nullable double values to the members inherited from TimeBased; Values stays null
 * until assigned.
 */
using System.Collections.Generic;
using MELTELIO.SCADA.Client.Protocol;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class RtSample : TimeBased
    {
        public RtSample()
        {
        }

        public List<double?> Values { get; set; }
    }
}
