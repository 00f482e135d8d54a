// Stand-in of a SCADA server (not the product's server): the handlers of the location's users
// tab, the logins of the site's sessions, the logout of one of them and the users.
using System;
using System.Linq;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace StandIn.Scada
{
    public partial class Session
    {
        partial void AddHandlersUsers()
        {
            this.handlers[("REMOTE_COM_INI", 91)] = this.LoginsSite;
            this.handlers[("REMOTE_COM", 180)] = p => new Bytes().Date(this.site.DateTimeUsersLastUpdate);
            this.handlers[("REMOTE_COM", 93)] = this.LogoutLogin;
            this.handlers[("PLANTCTR", 131)] = p => this.site.Users.Aggregate(new Bytes().U8((byte)this.site.Users.Count), (reply, user) => reply.Text(user.Key, 21).Text(user.Value.Password, 11).U8((byte)user.Value.Level));
        }

        /// <summary>
        /// Adds the login of this session to the site's logins (a new login address) or renews it.
        /// </summary>
        private void AddLogin()
        {
            var address = this.site.Logins.TryGetValue(this, out var login) ? login.Address : (byte)Enumerable.Range(1, 255).First(a => this.site.Logins.Values.All(item => item.Address != a));
            this.site.Logins[this] = new LoginLog { UserName = this.userName, Address = address, DateTime = this.site.Now, IdClient = login?.IdClient ?? 0, VersionClient = login?.VersionClient };
        }

        /// <summary>
        /// The client of this session: id (UInt16), version (major, minor, build, revision as bytes).
        /// </summary>
        private Bytes ClientDescription(byte[] payload)
        {
            if (this.site.Logins.TryGetValue(this, out var login))
            {
                login.IdClient = (IdClient)BitConverter.ToUInt16(payload, 0);
                login.VersionClient = new Version(payload[2], payload[3], payload[4], payload[5]);
            }

            return new Bytes().U8(0);
        }

        /// <summary>
        /// The site's logins: count, then for each user (21 bytes), 22 bytes, login address, DOS
        /// date and time of the login, client id (UInt16), client version (major, minor as UInt16).
        /// </summary>
        private Bytes LoginsSite(byte[] payload)
        {
            var reply = new Bytes().U8((byte)this.site.Logins.Count);
            foreach (var login in this.site.Logins.Values)
            {
                reply.Text(login.UserName, 21).U8(new byte[22]).U8(login.Address).DateDos(login.DateTime.Value)
                    .U16((int)login.IdClient).U16(login.VersionClient?.Major ?? 0).U16(login.VersionClient?.Minor ?? 0);
            }

            return reply;
        }

        /// <summary>
        /// Logs out a login (its address): its session ends.
        /// </summary>
        private Bytes LogoutLogin(byte[] payload)
        {
            var session = this.site.Logins.FirstOrDefault(login => login.Value.Address == payload[0]).Key;
            if (session == null)
            {
                return Error(ErrorCode.DataInvalid);
            }

            this.site.Logins.Remove(session);
            session.Close();
            return new Bytes().U8(0);
        }
    }
}
