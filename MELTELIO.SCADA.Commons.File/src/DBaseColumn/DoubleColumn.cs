namespace MELTELIO.SCADA.Commons.File.DBaseColumn
{
    /// <summary>
    /// Klasse für die Spalte Double
    /// </summary>
    public class DoubleColumn : ColumnBasic
    {
        /// <summary>
        /// Klasse für die Spalte Double
        /// </summary>
        /// <param name="sName">Name der Spalte</param>
        /// <param name="bLen">Länge in der DBF Datei</param>
        /// <param name="bNoDec">Anzahl der Dezimalstellen</param>
        public DoubleColumn(string sName, byte bLen, byte bNoDec)
            : base(sName, enFieldTypes.cNUMERIC, bLen, bNoDec)
        { }
        /// <summary>
        /// Klasse für Spalte
        /// </summary>
        /// <param name="abColDesc">Spaltenbeschreibung</param>
        public DoubleColumn(byte[] abColDesc)
            : base(abColDesc)
        { }
    }
}
