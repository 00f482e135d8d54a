using QuareLor.CBIOS;
using System.IO;
using System.Collections.Generic;

namespace QuareLor.DO
{
    /// <summary>
    /// Represents the partition, which may contains data objects.
    /// </summary>
    public interface IPartition : IAppInfo, IEnumerable<IDataObject>, System.IDisposable
    {
        /// <summary>
        /// Gets a value indicating whether partition is connected to the smart box.
        /// </summary>
        bool IsConnected { get; }
        /// <summary>
        /// Connects partition to the smart box.
        /// </summary>
        /// <param name="box">Connected smart box reference.</param>
        void Connect(ICryptobox box);
        /// <summary>
        /// Disconnects partition from smart box.
        /// </summary>
        /// <returns>True if partition was successfully disconnected, otherwise false (the partition is still connected).</returns>
        bool Disconnect();
        /// <summary>
        /// Loads data objects list from the input stream.
        /// </summary>
        /// <param name="inputStream">Input stream.</param>
        void Load(Stream inputStream);
        /// <summary>
        /// Saves data objects from the partition to the output stream.
        /// </summary>
        /// <param name="outputStream">Output stream.</param>
        void Save(Stream outputStream);
        /// <summary>
        /// Adds specified data object to the partition.
        /// </summary>
        /// <param name="dataobject">The data object to add.</param>
        void Add(IDataObject dataobject);
    } // interface IPartition
} // namespace QuareLor.DO
