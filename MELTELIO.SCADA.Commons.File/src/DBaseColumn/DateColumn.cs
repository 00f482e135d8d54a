namespace MELTELIO.SCADA.Commons.File.DBaseColumn
{
    /// <summary>
    /// Spalte vom Typ Date.
    /// </summary>
    public class DateColumn : ColumnBasic
    {
        /// <summary>
        /// Spalte vom Typ Date.
        /// </summary>
        /// <param name="sName">Name der Spalte.</param>
        public DateColumn(string sName)
            : base(sName, enFieldTypes.cDATE, 8, 0)
        { }
        /// <summary>
        /// Spalte vom Typ Date.
        /// </summary>
        /// <param name="abColDesc">Bytes des Spaltenheaders.</param>
        public DateColumn(byte[] abColDesc)
            : base(abColDesc)
        { }
    }
}
