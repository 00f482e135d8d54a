namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Starts at 1, so a zero value matches no operator.
    /// </summary>
    public enum CompareOperatorBatProtection
    {
        /// <summary>
        /// Operator LessThan
        /// </summary>
        LessThan = 1,

        /// <summary>
        /// Business Management: Compare operator LessThenOrEqual
        /// </summary>
        LessThanOrEqual,

        /// <summary>
        /// Business Management: Compare operator GreaterThan
        /// </summary>
        GreaterThan,

        /// <summary>
        /// Business Management: Compare operator GreaterThanOrEqual
        /// </summary>
        GreaterThanOrEqual,
        
        /// <summary>
        /// Business Management: Compare operator Equality
        /// </summary>
        Equality,

        /// <summary>
        /// Business Management: Compare operator Inequality
        /// </summary>
        Inequality
    }
}
