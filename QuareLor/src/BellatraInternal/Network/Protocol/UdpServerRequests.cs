namespace QuareLor.BellatraInternal.Network.Protocol
{
    /// <summary>
    /// Packet types for UDP discovery.
    /// </summary>
    enum UdpServerRequests
    {
        Scan = 1
    } // enum UdpServerRequests
} // namespace QuareLor.BellatraInternal.Network.Protocol
