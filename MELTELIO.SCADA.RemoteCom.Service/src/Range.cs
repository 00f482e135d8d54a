/*
 * Holds paging state for requests made block by block. It records how many blocks one call may
 * fetch, how many entries each block asks for and how many came back, the current block index and
 * the total block count. Callers advance IdxBlock and set CntBlocksTotal, and HasMoreBlocks and
 * CalculateProgress read them. Progress is a fraction, not a percentage: IdxBlock 3 of 4 gives
 * 0.75. A total of 0 makes the double division yield NaN or infinity rather than throw.
 */
namespace MELTELIO.SCADA.RemoteCom.Service
{
    /// <summary>
    /// Defines the logic unit for getting metadata.
    /// </summary>
    public class Range
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Range" /> class.
        /// </summary>
        /// <param name="cntBlocksMaxPerCall">The count blocks maximum per call.</param>
        /// <param name="cntEntriesPerBlockRequest">The count entries per block request.</param>
        public Range(ushort cntBlocksMaxPerCall = 10, ushort cntEntriesPerBlockRequest = 65535)
        {
            this.CntBlocksMaxPerCall = cntBlocksMaxPerCall;
            this.CntEntriesPerBlockRequest = cntEntriesPerBlockRequest;
            // Starting the total at 1 makes HasMoreBlocks true for a fresh range (0 < 1), so the
            // first request runs before the real total is known.
            this.CntBlocksTotal = 1;
        }

        /// <summary>
        /// Gets or sets the count blocks maximum per call.
        /// </summary>
        /// <value>
        /// The count blocks maximum per call.
        /// </value>
        public ushort CntBlocksMaxPerCall { get; set; }

        /// <summary>
        /// Gets or sets the index of the block.
        /// </summary>
        /// <value>
        /// The index of the block.
        /// </value>
        public ushort IdxBlock { get; set; }

        /// <summary>
        /// Gets or sets the count entries per block request.
        /// </summary>
        /// <value>
        /// The count entries per block request.
        /// </value>
        public ushort CntEntriesPerBlockRequest { get; set; }

        /// <summary>
        /// Gets or sets the count entries per block response.
        /// </summary>
        /// <value>
        /// The count entries per block response.
        /// </value>
        public ushort? CntEntriesPerBlockResponse { get; set; }

        /// <summary>
        /// Gets or sets the count of block total.
        /// </summary>
        /// <value>
        /// The count of block total.
        /// </value>
        public ushort CntBlocksTotal { get; set; }

        /// <summary>
        /// Calculates the percentage of progress.
        /// </summary>
        /// <returns>Returns the percentage of progress of type <see cref="double"/>.</returns>
        public double CalculateProgress() => (double)this.IdxBlock / this.CntBlocksTotal;

        /// <summary>
        /// Verifies if the <see cref="IdxBlock"/> property has a lower value that <see cref="CntBlocksTotal"/> property.
        /// </summary>
        /// <returns><c>true</c> if the value is lower or <c>false</c> if not.</returns>
        public bool HasMoreBlocks() => this.IdxBlock < this.CntBlocksTotal;

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public void Reset()
        {
            // Restores the start state of block 0 of 1; the per-call limits and
            // CntEntriesPerBlockResponse stay unchanged.
            this.CntBlocksTotal = 1;
            this.IdxBlock = 0;
        }
    }
}
