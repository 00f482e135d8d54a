/*
 * Holds one aggregated device record based on TimeBased: a nullable device id, a nullable error
 * count, a nullable sample count and a signal list that starts empty rather than null.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class Aggregation : TimeBased
    {
        public Aggregation()
        {
            Signals = new List<Signal>();
        }

        public byte? IdDevice { get; set; }

        public byte? CntError { get; set; }

        public uint? CntSamples { get; set; }

        public List<Signal> Signals { get; set; }
    }
}
