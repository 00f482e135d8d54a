/*
 * Pairs an integer value with a dictionary of texts keyed by string.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class MetaDataValue
    {
        public int Value { get; set; }

        public Dictionary<string, string> Texts { get; set; }
    }
}
