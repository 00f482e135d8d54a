using QuareLor.CBIOS;
using System;
using System.Runtime.InteropServices;

namespace QuareLor.Network
{
    /// <summary>
    /// Represents the functionality of network cryptobox scanner.
    /// </summary>
    [Guid("DD89372C-E39F-4F05-864A-B3CC2F3D4469")]
    public interface IBellatraNetworkScaner : IDisposable
    {
        /// <summary>
        /// Gets or sets the port number to scan.
        /// </summary>
        /// <value>
        /// The scan port number.
        /// </value>
        Int32 ScanPort { get; set; }
        /// <summary>
        /// Scans the network.
        /// </summary>
        void ScanNetwork();
        /// <summary>
        /// Occurs when server found.
        /// </summary>
        event EventHandler<ServerInfo> ServerFound;
    } // interface IBellatraNetworkScaner
} // namespace QuareLor.Network
