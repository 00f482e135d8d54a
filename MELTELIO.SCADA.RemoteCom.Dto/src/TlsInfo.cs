namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Represents the result of an TLS (Transport Layer Security) handshake.
    /// </summary>
    public class TlsInfo
    {
        /// <summary>
        /// Certificate has a private setter, so it is created here and is never null.
        /// </summary>
        public TlsInfo()
        {
            Certificate = new Certificate();
        }

        /// <summary>
        /// Exchanged server certificate.
        /// This field must be set on client side.
        /// </summary>
        public Certificate Certificate { get; private set; }

        /// <summary>
        /// Indicates whether a certificate is loaded on the server.
        /// This field must be set on server side.
        /// </summary>
        public bool IsCertificateLoaded { get; set; }
    }
}
