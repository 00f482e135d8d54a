using System.Collections.Generic;
using System.Linq;
using ISO3166;

namespace MELTELIO.SCADA.Util;

/// <summary>
/// Names of the countries by their ISO 3166-1 numeric code (the country id of a site).
/// </summary>
public static class CountryDescription
{
    public static readonly Dictionary<uint, string> TxtsCountry = Country.List.ToDictionary(item => uint.Parse(item.NumericCode), item => item.Name);
}
