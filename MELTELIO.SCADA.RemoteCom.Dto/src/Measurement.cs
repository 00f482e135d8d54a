using System.Collections.Generic;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class Measurement : TimeBased
    {
        public Measurement()
        {
            Signals = new List<Signal>();
        }

        /// <summary>
        /// Signals of one single measurement
        /// </summary>
        public List<Signal> Signals { get; }
    }
}
