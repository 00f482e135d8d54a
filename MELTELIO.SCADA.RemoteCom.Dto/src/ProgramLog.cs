namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Program log entry, timestamped through TimeBased.
    /// </summary>
    public class ProgramLog : TimeBased
    {
        /// <summary>
        /// Busadress of the process.
        /// </summary>
        public byte ProcessAddress { get; set; }

        /// <summary>
        /// The action identifier.
        /// </summary>
        public byte ActionId { get; set; }

        /// <summary>
        /// The error code.
        /// </summary>
        public byte ErrorCode { get; set; }

        /// <summary>
        /// An optional information string.
        /// </summary>
        public string Information { get; set; }

        /// <summary>
        /// The name of user who created this log entry.
        /// </summary>
        public string UserName { get; set; }
    }
}
