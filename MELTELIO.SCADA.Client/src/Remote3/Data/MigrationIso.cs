/*
 * Maps Country enum values to unsigned numeric codes in one static dictionary; the class holds no
 * instance state and its constructor does nothing.
 */
using System.Collections.Generic;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
  /// <summary>
  /// Reading a Country that is not listed through the indexer throws KeyNotFoundException;
  /// TryGetValue avoids that. Entry order, such as SouthKorea after Slovenia, has no effect on
  /// lookups. Every code appears once, so the map can be inverted into a code-to-Country dictionary
  /// without collisions.
  /// </summary>
  class MigrationIso
  {
    /// <summary>
    /// Only the static Countries field is used, so creating an instance adds nothing.
    /// </summary>
    public MigrationIso()
    {

    }

    /// <summary>
    /// Zuordnung Country zu numerischem ISO 3166 Code zu beachten ist Namibia ausgeschlossen
    /// Quelle https://de.wikipedia.org/wiki/ISO_3166-1_numerisch
    /// </summary>
    public static readonly Dictionary<Country, uint> Countries = new Dictionary<Country, uint>()
    {
      [Country.Antarctic] = 10,
      [Country.Argentina] = 32,
      [Country.Australia] = 36,
      [Country.Austria] = 40,
      [Country.Belgium] = 56,
      [Country.Brazil] = 76,
      [Country.Bulgaria] = 100,
      [Country.Bolivia] = 68,
      [Country.Canada] = 124,
      [Country.Chile] = 152,
      [Country.CostaRica] = 188,
      [Country.Croatia] = 191,
      [Country.CzechRepublic] = 203,
      [Country.Estonia] = 233,
      [Country.FaeroeIslands] = 234,
      [Country.FalklandIslands] = 238,
      [Country.Finland] = 246,
      [Country.France] = 250,
      [Country.Germany] = 276,
      [Country.Greece] = 300,
      [Country.Hungary] = 348,
      [Country.Iceland] = 352,
      [Country.Ireland] = 372,
      [Country.Italy] = 380,
      [Country.Japan] = 392,
      [Country.Latvia] = 428,
      [Country.Lithuania] = 440,
      [Country.Luxemburg] = 442,
      [Country.Morocco] = 504,
      [Country.Netherlands] = 528,
      [Country.NewZealand] = 554,
      [Country.Norway] = 578,
      [Country.Poland] = 616,
      [Country.Portugal] = 620,
      [Country.Rumania] = 642,
      [Country.Slovenia] = 705,
      [Country.SouthKorea] = 410,
      [Country.Spain] = 724,
      [Country.Sweden] = 752,
      [Country.Switzerland] = 756,
      [Country.Taiwan] = 158,
      [Country.Turkey] = 792,
      [Country.UnitedKingdom] = 826,
      [Country.Uruguay] = 858,
    };
  }
}
