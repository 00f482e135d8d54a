/*
 * Named set of value-text pairs, identified by a string Id.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.Data;

public class ValueTextDictionary
{
    public string Id { get; set; }
    public IEnumerable<ValueText> ValueTexts { get; set; }
}
