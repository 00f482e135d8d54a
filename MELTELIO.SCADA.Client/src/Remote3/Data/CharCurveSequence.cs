/*
 * Adds a list of parameter index ranges to a curve. The constructor sets this list so it starts
 * non-null for derived curves that iterate it.
 */
namespace MELTELIO.SCADA.Client.Remote3.Data
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class CharCurveSequence : CharCurve
    {
        public CharCurveSequence()
        {
            this.Sequences = new List<Sequence>();
        }

        public List<Sequence> Sequences { get; set; }
    }
}
