namespace MELTELIO.SCADA.Commons.File.DBaseColumn
{
    /// <summary>
    /// die Klasse für die Spalte Integer
    /// </summary>
    public class IntColumn : ColumnBasic
    {
        /// <summary>
        /// die Klasse für die Spalte Integer
        /// </summary>
        /// <param name="sName"></param>
        /// <param name="bLen"></param>
        public IntColumn(string sName, byte bLen)
            : base(sName, enFieldTypes.cNUMERIC, bLen, 0)
        { }
        /// <summary>
        /// Klasse für Spalte
        /// </summary>
        /// <param name="abColDesc">Spaltenbeschreibung</param>
        public IntColumn(byte[] abColDesc)
            : base(abColDesc)
        { }
    }
}
