/*
 * Builds curve points where only the y values come from device parameters. Each x value is
 * generated: it starts at ValuesStart and grows by Interval for every sequence entry, continuing
 * across sequences.
 */
namespace MELTELIO.SCADA.Client.Remote3.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MELTELIO.SCADA.RemoteCom.Dto;

    [Serializable]
    public class CharCurveSeqInterval : CharCurveSequence, ICharCurve
    {
        public string AcquireName()
        {
            return Name;
        }

        public IEnumerable<Tuple<double, double>> AcquireCoordinates(IEnumerable<ParameterPlant> deviceParameterChanges)
        {
            List<Tuple<double, double>> acquireCoordinates = new List<Tuple<double, double>>();
            // ToDictionary throws if the same parameter key appears twice.
            Dictionary<ushort, ParameterPlant> dicParameterParameterPlants = deviceParameterChanges.ToDictionary(param => param.Key);
            double dCoordinateX = this.ValuesStart;
            foreach (Sequence sequence in this.Sequences)
            {
                for (int i = 0; i < sequence.CntEntries; ++i)
                {
                    if (dicParameterParameterPlants.TryGetValue((ushort)(sequence.IdxStart + i), out var parameterPlant))
                    {
                        acquireCoordinates.Add(new Tuple<double, double>(dCoordinateX, parameterPlant.Value));
                    }
                    // x advances even when an entry is missing, so later points stay on the grid.
                    // With ValuesStart 0, Interval 5 and the middle of three entries missing, the
                    // points are (0, a) and (10, c).
                    dCoordinateX += this.Interval;
                }
            }
            return acquireCoordinates;
        }

        public double ValuesStart { get; set; }

        public double Interval { get; set; }
    }
}
