namespace MELTELIO.SCADA.RemoteCom.Service
{
    using System;

    /// <summary>
    /// Defines the meta data for a file.
    /// </summary>
    public class MetaDataFile 
    {
        /// <summary>
        /// Gets or sets the identifier process.
        /// </summary>
        /// <value>
        /// The identifier process.
        /// </value>
        public byte IdProcess { get; set; }

        /// <summary>
        /// Gets or sets the version compression.
        /// </summary>
        /// <value>
        /// The version compression.
        /// </value>
        public byte VersionCompression { get; set; }

        /// <summary>
        /// Gets or sets the count of bytes per block.
        /// </summary>
        /// <value>
        /// The count bytes block.
        /// </value>
        public ushort CntBytesBlock { get; set; }

        /// <summary>
        /// Gets or sets the count of bytes as file.
        /// </summary>
        /// <value>
        /// The count bytes file.
        /// </value>
        public uint CntBytesFile { get; set; }

        /// <summary>
        /// Gets or sets the date time modification.
        /// </summary>
        /// <value>
        /// The date time modification.
        /// </value>
        public DateTime? DateTimeModification { get; set; }

        /// <summary>
        /// Gets or sets the full path file.
        /// </summary>
        /// <value>
        /// The full path file.
        /// </value>
        public string FullPathFile { get; set; }
    }
}
