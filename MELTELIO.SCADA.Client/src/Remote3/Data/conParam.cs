/*
 * Holds the list of known TCP/IP connections and the arguments for the current connection
 * operation, both created non-null by the constructor.
 */
namespace MELTELIO.SCADA.Client.Remote3.Data
{
    using System.Collections.Generic;
    using MELTELIO.SCADA.Client.Remote3.ViewModel;
    using MELTELIO.SCADA.Util;

    public class conParam : Notify
    {
        public conParam()
        {
            this.Connections = new List<ConTcpIp>();

            this.ConArgs = new conArgs();
        }

        public List<ConTcpIp> Connections { get; set; }

        public conArgs ConArgs { get; set; }
    }
}
