/*
 * One parsed trigger-log sample: sIdx, then one value per channel in channel order; ChannelVals
 * starts empty.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class SampleChannel
    {
        public short sIdx { get; set; }
        public List<double> ChannelVals { get; set; }

        public SampleChannel()
        {
            ChannelVals = new List<double>();
        }
    }
}
