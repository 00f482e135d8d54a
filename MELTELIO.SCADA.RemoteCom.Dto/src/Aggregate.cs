namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Kind of aggregation applied to values.
    /// </summary>
    public enum Aggregate
    {
        /// <summary>
        /// Minimum.
        /// </summary>
        Min,

        /// <summary>
        /// Maximum.
        /// </summary>
        Max,

        /// <summary>
        /// Average.
        /// </summary>
        Average,

        /// <summary>
        /// Absolute.
        /// </summary>
        Absolute
    }
}
