using System;
using QuareLor.CBIOS;

namespace QuareLor.Network
{
    /// <summary>
    /// Represents the network cryptobox manager.
    /// </summary>
    [System.Runtime.InteropServices.Guid("44C01DAF-8551-4E91-ACFB-5E3FD32C6F0A")]
    public interface INetworkCBManager : ICryptoboxManager, IDisposable
    {
        /// <summary>
        /// Gets the name of the server.
        /// </summary>
        String ServerName { get; }
        /// <summary>
        /// Gets the port of the server.
        /// </summary>
        String ServerPort { get; }
        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </value>
        Boolean IsConnected { get; }
        /// <summary>
        /// Connects to the specified server.
        /// </summary>
        /// <param name="server">The server name or IP-address.</param>
        /// <param name="port">The port number.</param>
        [BellatraInternal.DefaultOverload]
        void Connect(String server, Int32 port);
        /// <summary>
        /// Connects to the specified server.
        /// </summary>
        /// <param name="server">The server name or IP-address.</param>
        /// <param name="port">The port number.</param>
        void Connect(String server, String port);
        /// <summary>
        /// Disconnects from the server.
        /// </summary>
        /// <returns>True if disconnected successfully.</returns>
        Boolean Disconnect();
    } // interface INetworkCBManager
} // namespace QuareLor.Network
