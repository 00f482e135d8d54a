using MELTELIO.SCADA.Remote3.Site;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// TCP/IP connection to one service (SCADA or terminal) of a location: host and the port of that service.
    /// </summary>
    public class ConTcpIp : IConnection
    {
        public ConTcpIp(TypeService typeService, string nameHost, int port)
        {
            TypeService = typeService;
            NameHost = nameHost;
            Port = port;
        }

        public TypeService  TypeService     { get; }

        public string       NameHost        { get; set; }

        public int          Port            { get; set; }

        /// <summary>
        /// Host and port as "host:port".
        /// </summary>
        public string       Txt             => NameHost + ":" + Port;
    }
}
