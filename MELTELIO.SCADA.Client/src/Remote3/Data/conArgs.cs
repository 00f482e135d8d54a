/*
 * Arguments for a connection operation: the connection, plus a location id, an adding flag and
 * user upload options. Only Connection raises a property change notification when set.
 */
namespace MELTELIO.SCADA.Client.Remote3.Data
{
    using System;
    using MELTELIO.SCADA.Client.Remote3.ViewModel;
    using MELTELIO.SCADA.Util;

    public class conArgs : Notify
    {
        public conArgs()
        {
        }

        private ConTcpIp connection;

        public ConTcpIp Connection
        { get { return connection; } set { connection = value; OnPropertyChanged(nameof(Connection)); } }

        public bool IsAdding { get; set; }

        public int IdLocation { get; set; }

        public Boolean IsUploadUser { get; set; }

        public String UploadUserPassword { get; set; }
    }
}
