/*
 * Wraps a list of Aggregation records that is created empty, so callers can add to it directly.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class LogAggregation
    {
        public LogAggregation()
        {
            Aggregations = new List<Aggregation>();
        }

        public List<Aggregation> Aggregations { get; set; }
    }
}
