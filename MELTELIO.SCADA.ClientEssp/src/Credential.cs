/*
 * Holds a user name that is fixed at construction and a SecureString password that can be replaced
 * later.
 */
using System.Security;
using System.ServiceModel;

namespace MELTELIO.SCADA.ClientEssp
{
    public class Credential
    {
        public Credential(string userName, SecureString password)
        {
            UserName = userName;
            Password = password;
        }
        public string UserName { get; private set; }
        public SecureString Password { get; set; }
    }
}
