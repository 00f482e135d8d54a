namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Describes a column of <see cref="GdVwDynColumn"/> calculated at run time.
    /// </summary>
    public class DescColumn
    {
        /// <summary>
        /// Sets up new instance.
        /// </summary>
        /// <param name="header">Header of the column.</param>
        public DescColumn(object header)
        {
            // Header may be any object. GdVwDynColumn calls ToString on it and skips the column
            // when the result is empty, so a null header throws there.
            this.Header = header;
        }

        /// <summary>
        /// Gets or sets header of the column.
        /// </summary>
        public object Header { get; set; }

        /// <summary>
        /// Gets or sets index at which the column is displayed.
        /// </summary>
        public ushort? IdxDisplay { get; set; }
    }
}
