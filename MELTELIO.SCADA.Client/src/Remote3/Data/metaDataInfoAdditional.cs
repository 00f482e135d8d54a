/*
 * Describes one additional-info entry: a description and a list of value slots, each with a name,
 * unit, minimum and maximum. The list is created empty and is get-only, so only its contents
 * change.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class MetaDataInfoAdditional
    {
        public MetaDataInfoAdditional()
        {
            this.MetaDatasInfoAddValue = new List<MetaDataInfoAddValue>();
        }
        public string Description { get; set; }

        public List<MetaDataInfoAddValue> MetaDatasInfoAddValue { get; }
    }

    public class MetaDataInfoAddValue
    {
        public string Name { get; set; }
        public string Unit { get; set; }
        public double Minimum { get; set; }
        public double Maximum { get; set; }
    }
}
