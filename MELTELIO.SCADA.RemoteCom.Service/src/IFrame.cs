namespace MELTELIO.SCADA.RemoteCom.Service
{
    /// <summary>
    /// Frame protocol, implemented by <see cref="Frame"/>, which builds the enciphered request frames and reads the payloads of the replies.
    /// </summary>
    public interface IFrame
    {
    }
}
