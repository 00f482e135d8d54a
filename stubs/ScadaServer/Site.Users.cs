// Stand-in of a SCADA server (not the product's server): the site's state of the users tab, the
// current logins of its sessions and the time of the last change of its users.
using System;
using System.Collections.Generic;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace StandIn.Scada
{
    public partial class Site
    {
        /// <summary>
        /// Current logins by session: user, login address, time of the login, client id and version.
        /// </summary>
        public Dictionary<Session, LoginLog> Logins { get; } = new Dictionary<Session, LoginLog>();

        /// <summary>
        /// Time of the last change of the users.
        /// </summary>
        public DateTime DateTimeUsersLastUpdate { get; set; } = new DateTime(2026, 9, 1, 8, 0, 0);
    }
}
