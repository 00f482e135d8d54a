/*
 * Reads curve points from device parameters whose sequence entries hold x and y values
 * alternately. The point count comes from the parameter at KeyCntCoordinates. Entries in each
 * Sequence's index range are then paired in order into (x, y) tuples.
 */
namespace MELTELIO.SCADA.Client.Remote3.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MELTELIO.SCADA.RemoteCom.Dto;

    [Serializable]
    public class CharCurveSeqAlternate : CharCurveSequence, ICharCurve
    {
        public string AcquireName()
        {
            return Name;
        }

        public IEnumerable<Tuple<double, double>> AcquireCoordinates(IEnumerable<ParameterPlant> deviceParameterChanges)
        {
            List<Tuple<double, double>> acquireCoordinates = new List<Tuple<double, double>>();
            // ToDictionary throws on duplicate keys, so each parameter key may appear only once in
            // deviceParameterChanges.
            Dictionary<ushort, ParameterPlant> dicParameterParameterPlants = deviceParameterChanges.ToDictionary(param => param.Key);
            ushort? cntCoordinates = null;
            if (dicParameterParameterPlants.TryGetValue(this.KeyCntCoordinates, out var paramCntCoordinates))
            {
                cntCoordinates = (ushort)paramCntCoordinates.Value;
            }
            // With no count parameter, or a count of 0 or 1, the result is an empty list.
            if (cntCoordinates.HasValue && cntCoordinates > 1)
            {
                int idxCoordinate = 0;
                foreach (Sequence sequence in this.Sequences)
                {
                    // x is reset for each sequence, so a pair never spans two sequences.
                    double? x = null;
                    for (ushort i = 0; i < sequence.CntEntries; ++i)
                    {
                        // idxCoordinate counts entries across all sequences. With a count of 3, at
                        // most 6 entries are read in total, and later sequences stop at once.
                        if (idxCoordinate >= cntCoordinates * 2)
                            break;

                        if (dicParameterParameterPlants.TryGetValue((ushort)(sequence.IdxStart + i), out var parameterPlant))
                        {
                            if (x == null)
                                x = parameterPlant.Value;
                            else
                            {
                                acquireCoordinates.Add(new Tuple<double, double>((double)x, parameterPlant.Value));
                                x = null;
                            }
                        }
                        else
                        {
                            // A missing entry drops any pending x, but the counter still advances.
                            // For entries 10, 11 and 12 with 11 missing, the x from 10 is
                            // discarded and 12 starts a new pair.
                            x = null;
                        }
                        idxCoordinate++;
                    }
                }
            }
            return acquireCoordinates;
        }

        public ushort KeyCntCoordinates { get; set; }
    }
}
