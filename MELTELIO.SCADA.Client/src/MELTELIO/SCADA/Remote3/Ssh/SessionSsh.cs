/*
 * Records one SSH session as serializable data: the scada id, host, port, user name, password and
 * end time. All values are set once in the constructor because the setters are private.
 */
using System;

namespace MELTELIO.SCADA.Remote3.Ssh
{
    /// <summary>
    /// Marked for serialization, which covers all the fields, including the password.
    /// </summary>
    [Serializable]
    public class SessionSsh
    {
        public SessionSsh(uint idScada, string nameHost, int port, string userName, string password, DateTime dateTimeEnd)
        {
            IdScada = idScada;
            NameHost = nameHost;
            Port = port;
            UserName = userName;
            Password = password;
            DateTimeEnd = dateTimeEnd;
        }

        public uint IdScada { get; private set; }

        public string NameHost { get; private set; }

        public int Port { get; private set; }

        public string UserName { get; private set; }

        public string Password { get; private set; }

        public DateTime DateTimeEnd { get; private set; }
    }
}
