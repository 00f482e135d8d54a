/*
 * Name, password and optional UserLevel for one user account.
 */
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class User
    {
        public User()
        {
        }

        public string Name { get; set; }

        public string Password { get; set; }

        public UserLevel? Level { get; set; }
    }
}
