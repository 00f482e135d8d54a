namespace MELTELIO.SCADA.Commons.File.DBaseColumn
{
    /// <summary>
    /// Klasse für die Spalte Text ASCII Daten
    /// </summary>
    public class TextColumn : ColumnBasic
    {
        /// <summary>
        /// Klasse für die Spalte Text ASCII Daten
        /// </summary>
        /// <param name="sName">Name der Spalte</param>
        /// <param name="bLen">Länge</param>
        public TextColumn(string sName, byte bLen)
            : base(sName, enFieldTypes.cCHAR, bLen, 0)
        { }
        /// <summary>
        /// Klasse für Spalte
        /// </summary>
        /// <param name="abColDesc">Spaltenbeschreibung</param>
        public TextColumn(byte[] abColDesc)
            : base(abColDesc)
        { }
    }
}
