using System;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// Notice that the password expires: the password policy text and the expiry date.
    /// </summary>
    public class passwordExpire
    {
        public passwordExpire(string explPasswdPolicy, DateTime passwordExpiration)
        {
            ExplPasswdPolicy = explPasswdPolicy;
            PasswordExpiration = passwordExpiration;
        }

        public string ExplPasswdPolicy { get; }

        public DateTime PasswordExpiration { get; }
    }
}
