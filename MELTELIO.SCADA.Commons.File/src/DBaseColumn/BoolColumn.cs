namespace MELTELIO.SCADA.Commons.File.DBaseColumn
{
    /// <summary>
    /// Klasse für die Spalte Logical
    /// </summary>
    public class BoolColumn : ColumnBasic
    {
        /// <summary>
        /// Klasse für die Spalte Logical
        /// </summary>
        /// <param name="sName"></param>
        public BoolColumn(string sName)
            : base(sName, enFieldTypes.cBOOL, 1, 0)
        { }
        /// <summary>
        /// Klasse für Spalte
        /// </summary>
        /// <param name="abColDesc">Spaltenbeschreibung</param>
        public BoolColumn(byte[] abColDesc)
            : base(abColDesc)
        { }
    }
}
