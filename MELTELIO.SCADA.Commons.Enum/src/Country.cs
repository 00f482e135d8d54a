/*
 * Assigns a fixed code to each supported country and pairs it with an English display name in a
 * static lookup table. The codes are neither contiguous nor sorted, so iterating or ordering by
 * value does not follow the alphabet, and display text comes from the table rather than from the
 * numbers.
 */
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Commons.Enum
{
    /// <summary>
    /// Values fit in a ushort; Canada carries 0, so default(Country) and an uninitialised field
    /// read as Canada rather than as a missing country.
    /// </summary>
    public enum Country : ushort
    {
        Antarctic = 0x2A0,
        Argentina = 0x36,
        Australia = 0x3d,
        Austria = 0x2b,
        Belgium = 0x20,
        Brazil = 0x37,
        Bulgaria = 0x167,
        Bolivia = 0x24f,
        Canada = 0x00,
        Chile = 0x38,
        CostaRica = 0x1fa,
        Croatia = 0x181,
        CzechRepublic = 0x1A4,
        FaeroeIslands = 0x12a,
        Germany = 0x31,
        Estonia = 0x174,
        FalklandIslands = 0x1f4,
        Finland = 0x166,
        France = 0x21,
        Greece = 0x1e,
        Hungary = 0x24,
        Iceland = 0x162,
        Ireland = 0x161,
        Italy = 0x27,
        Japan = 0x51,
        Latvia = 0x173,
        Lithuania = 0x172,
        Luxemburg = 0x160,
        Morocco = 0xd4,
        NewZealand = 0x40,
        Netherlands = 0x1f,
        Norway = 0x2f,
        Poland = 0x30,
        Portugal = 0x15f,
        Rumania = 0x28,
        Slovenia = 0x182,
        SouthKorea = 0x52,
        Spain = 0x22,
        Sweden = 0x2e,
        Switzerland = 0x29,
        Taiwan = 0x376,
        TheNetherlandsAntilles = 0x257,
        Turkey = 0x5a,
        UnitedKingdom = 0x2c,
        Uruguay = 0x256
    }
    /// <summary>
    /// Holds display texts for enum values; the country table is its only member and is built
    /// during static initialisation, before its first use.
    /// </summary>
    public class TxtsEnum
    {
        /// <summary>
        /// Has one entry per Country member, 45 in all, with camel-case names split into words,
        /// e.g. CostaRica gives "Costa Rica". The indexer throws KeyNotFoundException for a code
        /// cast from a number that names no member, while TryGetValue returns false instead.
        /// readonly fixes only the reference, so entries can still be added or removed and every
        /// caller sees such a change.
        /// </summary>
        public static readonly Dictionary<Country, string> Countries =
            new Dictionary<Country, string>
            {
                {Country.Antarctic, "Antarctic"},
                {Country.Argentina, "Argentina"},
                {Country.Australia, "Australia"},
                {Country.Austria, "Austria"},
                {Country.Belgium, "Belgium"},
                {Country.Brazil, "Brazil"},
                {Country.Bulgaria, "Bulgaria"},
                {Country.Bolivia, "Bolivia"},
                {Country.Canada, "Canada"},
                {Country.Chile, "Chile"},
                {Country.CostaRica, "Costa Rica"},
                {Country.Croatia, "Croatia"},
                {Country.CzechRepublic, "Czech Republic"},
                {Country.Estonia, "Estonia"},
                {Country.FaeroeIslands, "Faeroe Islands"},
                {Country.FalklandIslands, "Falkland Islands"},
                {Country.Finland, "Finland"},
                {Country.France, "France"},
                {Country.Germany, "Germany"},
                {Country.Greece, "Greece"},
                {Country.Hungary, "Hungary"},
                {Country.Iceland, "Iceland"},
                {Country.Ireland, "Ireland"},
                {Country.Italy, "Italy"},
                {Country.Japan, "Japan"},
                {Country.Latvia, "Latvia"},
                {Country.Lithuania, "Lithuania"},
                {Country.Luxemburg, "Luxemburg"},
                {Country.Morocco, "Morocco"},
                {Country.Netherlands, "Netherlands"},
                {Country.NewZealand, "New Zealand"},
                {Country.Norway, "Norway"},
                {Country.Poland, "Poland"},
                {Country.Portugal, "Portugal"},
                {Country.Rumania, "Rumania"},
                {Country.Slovenia, "Slovenia"},
                {Country.SouthKorea, "South Korea"},
                {Country.Spain, "Spain"},
                {Country.Sweden, "Sweden"},
                {Country.Switzerland, "Switzerland"},
                {Country.Taiwan, "Taiwan"},
                {Country.TheNetherlandsAntilles, "The Netherlands Antilles"},
                {Country.Turkey, "Turkey"},
                {Country.UnitedKingdom, "United Kingdom"},
                {Country.Uruguay, "Uruguay"}
            };
    }
}
