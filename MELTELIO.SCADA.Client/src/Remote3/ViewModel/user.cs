/*
 * Pairs the given list of user levels with a freshly constructed User; both are read-only from
 * outside.
 */
using System.Collections.Generic;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class user
    {
        public user(List<UserLevel> userLevels)
        {
            UserLevels = userLevels;
            User = new User();
        }

        public List<UserLevel> UserLevels { get; private set; }

        public User User { get; private set; }
    }
}
