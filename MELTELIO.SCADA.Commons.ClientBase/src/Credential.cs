/*
 * Pairs a user name with a password held as a SecureString; the name is fixed after construction,
 * but the password can be replaced.
 */
using System.Security;

namespace MELTELIO.SCADA.Commons.ClientBase
{
    public class Credential
    {
        public Credential(string userName, SecureString password)
        {
            this.UserName = userName;
            this.Password = password;
        }

        public string UserName { get; private set; }

        public SecureString Password { get; set; }
    }
}
