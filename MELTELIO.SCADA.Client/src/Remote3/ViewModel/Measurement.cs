using System;
using System.Collections.Generic;
using System.Linq;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// A measurement read from a plant with its signals by name, for lookups like Signals["WGEN1/Gn1.RotSpd"].
    /// </summary>
    public class Measurement
    {
        /// <summary>
        /// With namesSignal given only those signals are kept, in that order; a name the
        /// measurement lacks is left out. A repeated signal name keeps its last value.
        /// </summary>
        public Measurement(RemoteCom.Dto.Measurement measurement, List<string> namesSignal = null)
        {
            DateTime = measurement.DateTime;
            DateTimeUtc = measurement.DateTimeUtc;
            Signals = new Dictionary<string, RemoteCom.Dto.Signal>();
            foreach (var signal in measurement.Signals.Where(item => item.Name != null))
            {
                Signals[signal.Name] = signal;
            }
            if (namesSignal != null)
            {
                Signals = namesSignal.Where(Signals.ContainsKey).ToDictionary(name => name, name => Signals[name]);
            }
        }

        public DateTime? DateTime { get; }

        public DateTime? DateTimeUtc { get; }

        public Dictionary<string, RemoteCom.Dto.Signal> Signals { get; }
    }
}
